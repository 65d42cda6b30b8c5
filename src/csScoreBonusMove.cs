/*
 * Shows a floating "x" multiplier above the player on the GUI layer. Get_Number sets the colour
 * and text, places the label 1.5 units above the player's projected point and restarts a 2 s
 * Timer. While it is active, Update re-projects the label each frame and lets it drift upward, and
 * Timer hides it afterwards. Start_Game must run first to cache the cameras and renderers.
 */
using UnityEngine;
using System.Collections;

public class csScoreBonusMove : MonoBehaviour {

	private bool icon_active = false;
	private float pos_y = 0;
	private Vector3 target;
	private Camera worldCam;
	private Camera guiCam;
	
	private Renderer text_ren;
	private Renderer back_image_ren_0;
	
	private Transform this_pos;
	
	private EasyFontTextMesh number_text;
	
	
	
	/// <summary>
	/// Indexed by csMaster.score_bonus_num, which must stay between 0 and 3; entries 0 and 1 are
	/// the same yellow.
	/// </summary>
	private Color[] text_color = new Color[4];
			
	// Use this for initialization
	void Start_Game () {
		this_pos = this.transform;
		
		guiCam = this_pos.root.transform.FindChild("Camera").camera;
		
		number_text = this_pos.FindChild("Bonus_Text").GetComponent<EasyFontTextMesh>();
		
		text_color[0] = new Color(1.0f, 1.0f, 0.23f, 1.0f);
		text_color[1] = new Color(1.0f, 1.0f, 0.23f, 1.0f);
		text_color[2] = new Color(0.3f, 1.0f, 0.3f, 1.0f);
		text_color[3] = new Color(0.8f, 0.3f, 1.0f, 1.0f);
		icon_active = false;
		pos_y = 0;
		
		worldCam = csObjectBank.main_camera_pos.camera;
		text_ren = this_pos.FindChild("Bonus_Text").renderer;
		back_image_ren_0 = this_pos.FindChild("Image_0").renderer;
		text_ren.enabled = false;
		back_image_ren_0.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (icon_active) {
			// Converts the world point to main-camera viewport coordinates, then to a GUI-camera
			// world point, keeping this object's own z.
			Vector3 viewportPoint = guiCam.ViewportToWorldPoint( worldCam.WorldToViewportPoint(target));
		
			this_pos.position = new Vector3(viewportPoint.x,viewportPoint.y+pos_y,base.transform.position.z);
			// pos_y grows by csObjectBank.time_delta_time each frame from its starting value of
			// 1.5.
			pos_y += csObjectBank.time_delta_time;
		}
	}
	
	private void Get_Number (int temp) {
		
		number_text.FontColorTop = text_color[csMaster.score_bonus_num];
		
		number_text.Text = "x"+temp;
		// Vector3 is copied, so the label follows the player's position at this call and not later
		// movement.
		target = csObjectBank.player_boss_pos.position;
		pos_y = 1.5f;
		Vector3 viewportPoint = guiCam.ViewportToWorldPoint( worldCam.WorldToViewportPoint(target));
		
		this_pos.position = new Vector3(viewportPoint.x,viewportPoint.y+pos_y,base.transform.position.z);
		
		text_ren.enabled = true;
		back_image_ren_0.enabled = true;
		icon_active = true;
		
		StopCoroutine("Timer");
		// Stopping first restarts the window, so each new bonus keeps the label up for a fresh 2
		// s.
		StartCoroutine("Timer");
	}
	IEnumerator Timer (){
		yield return new WaitForSeconds(2.0f);
		icon_active = false;
		text_ren.enabled = false;
		back_image_ren_0.enabled = false;
	}
	
	
}
