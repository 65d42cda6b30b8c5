using UnityEngine;
using System.Collections;

/// <summary>
/// Pop-up on Number_Point_N, Number_Time_N and Size_Icon: Get_Number shows the points it is given
/// (such as "-350"), the seconds gained as "+N", or with no value just the icon, and hides it again
/// after 1.5 s.
/// </summary>
public class csNumberMove : MonoBehaviour {

	private Renderer this_ren;
	
	private EasyFontTextMesh number_text;
	
	void Awake () {
		this_ren = renderer;
		number_text = GetComponent<EasyFontTextMesh>();
		
		this_ren.enabled = false;
	}
	
	private void Get_Number (object temp) {
		if (temp is ushort) {
			number_text.Text = "+"+temp;
		} else if (temp != null) {
			number_text.Text = temp.ToString();
		}
		this_ren.enabled = true;
		
		StopCoroutine("Timer");
		StartCoroutine("Timer");
	}
	
	IEnumerator Timer (){
		yield return new WaitForSeconds(1.5f);
		this_ren.enabled = false;
	}
}
