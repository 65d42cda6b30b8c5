using UnityEngine;
using System.Collections;

/// <summary>
/// Point pop-up on Number_Point_N: Get_Number shows the text it is given (such as "-350") and
/// hides it again after 1.5 s.
/// </summary>
public class csNumberMove : MonoBehaviour {

	private Renderer this_ren;
	
	private EasyFontTextMesh number_text;
	
	void Awake () {
		this_ren = renderer;
		number_text = GetComponent<EasyFontTextMesh>();
		
		this_ren.enabled = false;
	}
	
	private void Get_Number (string temp) {
		number_text.Text = temp;
		this_ren.enabled = true;
		
		StopCoroutine("Timer");
		StartCoroutine("Timer");
	}
	
	IEnumerator Timer (){
		yield return new WaitForSeconds(1.5f);
		this_ren.enabled = false;
	}
}
