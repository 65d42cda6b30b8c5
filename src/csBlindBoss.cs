/*
 * Drives eight white overlay sprites as two sets of four, indices 0-3 and 4-7, that flash on and
 * then fade and slide downward one after another. Blind_Active picks the set not used last time,
 * arms that set's timer and starts Sprite_Active, which turns its four sprites on at random spots
 * and sizes, one per frame. Update counts each armed timer down, staggers the fade of the sprites
 * in that set, and parks them off view when the timer reaches zero. Start_Game must run first,
 * because it fills the three parallel arrays that every other method indexes.
 */
using UnityEngine;
using System.Collections;

public class csBlindBoss : MonoBehaviour
{
	/// <summary>
	/// Chooses the set for the next Blind_Active; flipping it on every call lets a new flash start
	/// while the other set is still fading.
	/// </summary>
	bool use_first_set;
	float timer_0;
	float timer_1;

	/// <summary>
	/// Index i in these three arrays refers to the same sprite, Blind_Screen_i.
	/// </summary>
	Color[] blind_screen_color = new Color[8];
	Renderer[] blind_screen_ren = new Renderer[8];
	Transform[] blind_screen_pos = new Transform[8];

	void Start_Game ()
	{
		use_first_set = true;
		timer_0 = 0;
		timer_1 = 0;
		
		for(ushort i=0; i<8; ++i)
		{
			blind_screen_pos[i] = csObjectBank.sub_ui_pos.FindChild("Camera/Blind_Screen_Boss/Blind_Screen_"+i).transform;
			blind_screen_ren[i] = blind_screen_pos[i].renderer;
			blind_screen_color[i] = Color.clear;
			
			// y = 20 parks the sprite above the view; z is kept as placed in the scene.
			blind_screen_pos[i].localPosition = new Vector3(0,20,blind_screen_pos[i].localPosition.z);
			blind_screen_ren[i].material.color = blind_screen_color[i];
			blind_screen_ren[i].enabled = false;
		}
	}
	
	void Update ()
	{
		if(timer_0 > 0)
		{
			// At 0.33 per unit of csObjectBank.time_delta_time, the 1.4 set by Blind_Active lasts
			// about 4.2 units.
			timer_0 -= csObjectBank.time_delta_time*0.33f;
			
			// Each sprite starts once the timer falls below its own threshold, 0.1 apart (about
			// 0.3 units at this rate), and its alpha is offset so it begins at 1: sprite 0 starts
			// at 1.3, giving 1.3 - 0.3 = 1, and reaches alpha 0 when the timer hits 0.3. The
			// downward step per frame shrinks as the timer falls.
			if(timer_0 < 1.3f)
			{
				blind_screen_pos[0].localPosition += new Vector3(0,timer_0*-0.01f,0);
				
				blind_screen_color[0] = new Color(1,1,1,timer_0-0.3f);
				blind_screen_ren[0].material.color = blind_screen_color[0];
			}
			
			if(timer_0 < 1.2f)
			{
				blind_screen_pos[1].localPosition += new Vector3(0,timer_0*-0.01f,0);
				
				blind_screen_color[1] = new Color(1,1,1,timer_0-0.2f);
				blind_screen_ren[1].material.color = blind_screen_color[1];
			}
				
			if(timer_0 < 1.1f)
			{
				blind_screen_pos[2].localPosition += new Vector3(0,timer_0*-0.01f,0);
				
				blind_screen_color[2] = new Color(1,1,1,timer_0-0.1f);
				blind_screen_ren[2].material.color = blind_screen_color[2];
			}
			
			if(timer_0 < 1)
			{
				blind_screen_pos[3].localPosition += new Vector3(0,timer_0*-0.01f,0);
				
				blind_screen_color[3] = new Color(1,1,1,timer_0);
				blind_screen_ren[3].material.color = blind_screen_color[3];
			}
			
			// At zero the set goes back to the same parked, clear and disabled state that
			// Start_Game sets, ready for the next activation.
			if(timer_0 <= 0)
			{
				for(ushort i=0; i<4; ++i)
				{
					blind_screen_pos[i].localPosition = new Vector3(0,20,blind_screen_pos[i].localPosition.z);
					
					blind_screen_color[i] = Color.clear;
					blind_screen_ren[i].material.color = blind_screen_color[i];
					blind_screen_ren[i].enabled = false;
				}
			}
		}
		
		// Same sequence as above for the second set, driven by timer_1.
		if(timer_1 > 0)
		{
			timer_1 -= csObjectBank.time_delta_time*0.33f;
			
			if(timer_1 < 1.3f)
			{
				blind_screen_pos[4].localPosition += new Vector3(0,timer_1*-0.01f,0);
				
				blind_screen_color[4] = new Color(1,1,1,timer_1-0.3f);
				blind_screen_ren[4].material.color = blind_screen_color[4];
			}
			
			if(timer_1 < 1.2f)
			{
				blind_screen_pos[5].localPosition += new Vector3(0,timer_1*-0.01f,0);
				
				blind_screen_color[5] = new Color(1,1,1,timer_1-0.2f);
				blind_screen_ren[5].material.color = blind_screen_color[5];
			}
				
			if(timer_1 < 1.1f)
			{
				blind_screen_pos[6].localPosition += new Vector3(0,timer_1*-0.01f,0);
				
				blind_screen_color[6] = new Color(1,1,1,timer_1-0.1f);
				blind_screen_ren[6].material.color = blind_screen_color[6];
			}
			
			if(timer_1 < 1)
			{
				blind_screen_pos[7].localPosition += new Vector3(0,timer_1*-0.01f,0);
				
				blind_screen_color[7] = new Color(1,1,1,timer_1);
				blind_screen_ren[7].material.color = blind_screen_color[7];
			}
			
			if(timer_1 <= 0)
			{
				for(ushort i=4; i<8; ++i)
				{
					blind_screen_pos[i].localPosition = new Vector3(0,20,blind_screen_pos[i].localPosition.z);
					
					blind_screen_color[i] = Color.clear;
					blind_screen_ren[i].material.color = blind_screen_color[i];
					blind_screen_ren[i].enabled = false;
				}
			}
		}
	}
	
	void Blind_Active ()
	{
		if(use_first_set)
		{
			// 1.4 is above the highest threshold of 1.3, so the sprites stay fully white for about
			// 0.3 units before their fade begins.
			timer_0 = 1.4f;
			use_first_set = false;
			
			// The string form of StartCoroutine passes the single bool argument; true selects
			// sprites 0-3.
			StartCoroutine("Sprite_Active",true);
		}
		else
		{
			timer_1 = 1.4f;
			use_first_set = true;
			
			StartCoroutine("Sprite_Active",false);
		}
	}
	
	IEnumerator Sprite_Active(bool temp)
	{
		ushort first_num = 0;
		ushort end_num = 0;
		
		if(temp)
		{
			first_num = 0;
			end_num = 4;
		}
		else
		{
			first_num = 4;
			end_num = 8;
		}
		
		for(ushort i=first_num; i<end_num; ++i)
		{
			// Integer Random.Range excludes its max, so x is -6..6, y is -10..10 and each scale
			// axis is 12..17.
			blind_screen_pos[i].localPosition = new Vector3(Random.Range(-6,7),Random.Range(-10,11),blind_screen_pos[i].localPosition.z);
			blind_screen_pos[i].localScale = new Vector3(Random.Range(12,18),Random.Range(12,18),1f);

			blind_screen_color[i] = Color.white;
			blind_screen_ren[i].material.color = blind_screen_color[i];
			blind_screen_ren[i].enabled = true;
			
			// Waiting one frame per sprite makes the four appear on successive frames rather than
			// all at once.
			yield return null;
		}
	}
}
