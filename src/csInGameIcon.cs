/*
 * Shows a short floating text label above the player when an item takes effect. Start_Game caches
 * the cameras and the player transform, hides the renderer and fills a color table. Active sets
 * the text and gradient for kinds 1, 2, 7 and 8, snaps the label to the player's screen position,
 * and restarts a 1.5 second hide timer. While the label is active, Update eases it toward a point
 * pos_y above the player's projected position.
 */
using UnityEngine;
using System.Collections;

public class csInGameIcon : MonoBehaviour
{
	private Transform this_pos;
	
	private Camera worldCam;
	private Camera guiCam;
	
	private bool icon_active;
	
	private Renderer this_ren;
	
	private EasyFontTextMesh icon_text;
	
	private Transform target_pos;
	private Vector3 obj_pos_vec;
	
	private float pos_y;
	
	/// <summary>
	/// Each row is an effect kind; column 0 is the top font color and column 1 the bottom.
	/// </summary>
	private Color[,] icon_color = new Color[6, 2];
	
	
	void Start_Game()
	{
		this_pos = transform;
		this_ren = renderer;
		
		icon_text = GetComponent<EasyFontTextMesh>();
		
		worldCam = csObjectBank.main_camera_pos.camera;
		guiCam = csObjectBank.sub_ui_pos.FindChild("Camera").camera;
		
		target_pos = csObjectBank.player_boss_pos;
		
		this_ren.enabled = false;
		
		icon_active = false;
		
		icon_color[0, 0] = new Color(1f, 0.8f, 0.35f, 1); //Magnetic
		icon_color[0, 1] = new Color(0.89f, 0.47f, 0.9f, 1);
		
		icon_color[1, 0] = new Color(0.96f, 1f, 0.77f, 1); //Size
		icon_color[1, 1] = new Color(1f, 0.78f, 0f, 1);
		
		icon_color[2, 0] = new Color(1f, 0f, 0f, 1); //Life
		icon_color[2, 1] = new Color(1f, 1f, 1f, 1);
		
		icon_color[3, 0] = new Color(0f, 1f, 0.96f, 1); //Stop_Timer
		icon_color[3, 1] = new Color(1f, 1f, 0f, 1);
		
		icon_color[4, 0] = new Color(1f, 0.17f, 0.6f, 1); //Bomb
		icon_color[4, 1] = new Color(0.06f, 0f, 0.36f, 1);
		
		icon_color[5, 0] = new Color(1f, 0.94f, 0.95f, 1); //Change
		icon_color[5, 1] = new Color(0.20f, 0.83f, 1f, 1);
	} //遊戲開始
	
	
	void Update()
	{
		if (icon_active)
		{
			obj_pos_vec = guiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(target_pos.position));
			// Each frame the label moves 30% of the remaining gap, so it rises to the offset
			// quickly at first and then slows. The step is per frame, not per second.
			this_pos.position = Vector3.Lerp(this_pos.position, new Vector3(obj_pos_vec.x, obj_pos_vec.y + pos_y, this_pos.position.z), 0.3f);
		}
	} //螢幕外投射
	
	//=============================================
	
	void Active(int temp)
	{
		/*
		1: Small Mag, OR 2: Large Mag
		7: Bomb
		8: Change
		*/
		
		this_ren.enabled = true;
		
		StopCoroutine("Timer_0");
		// Stopping the coroutine by name before starting it restarts the countdown, so repeated
		// calls keep the label up for 1.5 seconds after the last call.
		StartCoroutine("Timer_0");
		
		// Any other value leaves the previous text and colors in place but still shows the label.
		switch (temp)
		{
			case 1:
				icon_text.Text = csMainGameLocal.magnetic_item_text;
				icon_text.FontColorTop = icon_color[0, 0];
				icon_text.FontColorBottom = icon_color[0, 1];
				break;
			case 2:
				icon_text.Text = csMainGameLocal.magnetic_item_text;
				icon_text.FontColorTop = icon_color[0, 0];
				icon_text.FontColorBottom = icon_color[0, 1];
				break;
			case 7:
				icon_text.Text = csMainGameLocal.bomb_item_text;
				icon_text.FontColorTop = icon_color[4, 0];
				icon_text.FontColorBottom = icon_color[4, 1];
				break;
			case 8:
				icon_text.Text = csMainGameLocal.change_item_text;
				icon_text.FontColorTop = icon_color[5, 0];
				icon_text.FontColorBottom = icon_color[5, 1];
				break;
		}
		
		pos_y = 1.5f;
		
		obj_pos_vec = guiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(target_pos.position));
		this_pos.position = new Vector3(obj_pos_vec.x, obj_pos_vec.y, this_pos.position.z);
		
		icon_active = true;
	} //開始運作
	
	IEnumerator Timer_0()
	{
		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the label stays visible.
		yield return new WaitForSeconds(1.5f);
		
		icon_active = false;
		this_ren.enabled = false;
	} //計時器
}
