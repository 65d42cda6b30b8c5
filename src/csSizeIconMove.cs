using UnityEngine;
using System.Collections;

/// <summary>
/// Size-up icon on Size_Icon: Get_Number shows it and hides it again after 1.5 s.
/// </summary>
public class csSizeIconMove : MonoBehaviour {

	private Renderer this_ren;
	
	void Awake () {
		this_ren = renderer;
		
		this_ren.enabled = false;
	}
	
	private void Get_Number () {
		this_ren.enabled = true;
		
		StopCoroutine("Timer");
		StartCoroutine("Timer");
	}
	
	IEnumerator Timer (){
		yield return new WaitForSeconds(1.5f);
		this_ren.enabled = false;
	}
}
