using UnityEngine;
using System.Collections;

/// <summary>
/// Time pop-up on Number_Time_N: Get_Number shows the seconds gained as "+N" and hides them again
/// after 1.5 s.
/// </summary>
public class csTimeNumberMove : MonoBehaviour {

	private Renderer this_ren;
	
	private EasyFontTextMesh number_text;
	
	void Awake () {
		this_ren = renderer;
		number_text = GetComponent<EasyFontTextMesh>();
		
		this_ren.enabled = false;
	}
	
	private void Get_Number (ushort temp) {
		number_text.Text = "+"+temp;
		this_ren.enabled = true;
		
		StopCoroutine("Timer");
		StartCoroutine("Timer");
	}
	
	IEnumerator Timer (){
		yield return new WaitForSeconds(1.5f);
		this_ren.enabled = false;
	}
}
