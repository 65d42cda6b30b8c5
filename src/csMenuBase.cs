/*
 * Drives the menu header's water countdown, coin label and sound icon from the shared player data
 * in csMaster.PI. Awake caches the child labels, the get-water button collider and marker sprite,
 * and loads the two sound textures, then sets the icon and starts the countdown. The coroutine
 * picks one of three modes: a free-water period of 60 or 30 minutes tracked in 5-second units, a
 * regular refill countdown, or a full state at five water. It ticks once a second and reports
 * every fifth second of free time to csMaster. At zero it asks csMaster to grant water, then
 * restarts itself so the mode is worked out again.
 */
using UnityEngine;

public class csMenuBase : MonoBehaviour
{
	private Transform	this_pos;

	/// <summary>
	/// Seconds left, shown as mm:ss; it is signed so the loop can stop once it drops below zero.
	/// </summary>
	private short		water_timer;
	private UILabel		timer_text;
	private UILabel		count_text;
	private UILabel		coin_text;

	/// <summary>
	/// Seconds counted inside the free period, reset at 5.
	/// </summary>
	private ushort		free_timer;

	private Collider	get_water_col;
	private UISprite	water_marker;

	/// <summary>
	/// Index 0 is the off image and index 1 the on image, so the saved Bgm_On value can be used
	/// directly as the index.
	/// </summary>
	private Texture2D[]	sound_image		= new Texture2D[2];
	private UITexture	sound_tex;

	void Awake ()
	{
		this_pos		= transform;
		
		timer_text		= this_pos.FindChild("Water_Timer/Timer").GetComponent<UILabel>();
		count_text		= this_pos.FindChild("Water_Timer/Count").GetComponent<UILabel>();
		coin_text		= this_pos.FindChild("Coin_Count/Coin_Count").GetComponent<UILabel>();

		sound_tex		= this_pos.FindChild("Sound_Button/Image_0").GetComponent<UITexture>();

		sound_image[0]	= Resources.Load("Textures/Atlas/sound_off") as Texture2D;
		sound_image[1]	= Resources.Load("Textures/Atlas/sound_on") as Texture2D;
		
		get_water_col	= this_pos.FindChild("Water_Timer/Get_Button").collider;
		
		water_marker	= this_pos.FindChild("Water_Timer/Image_1").GetComponent<UISprite>();

		Sound_Icon();
		Active();
	}
	
	void Sound_Icon ()
	{
		// Bgm_On must be 0 or 1 here; any other stored value is outside the two-element array.
		sound_tex.mainTexture	= sound_image[PlayerPrefs.GetInt("Bgm_On")];
	}

	void Active ()
	{
		// Stopping by name before starting keeps a single countdown running when Active is called
		// again.
		StopCoroutine("Water_Timer_Co");
		StartCoroutine("Water_Timer_Co");
		
		coin_text.text			= csMaster.PI.coin_count.ToString(); 
	}

	void Active_Coin ()
	{
		coin_text.text			= csMaster.PI.coin_count.ToString(); 
	}

	System.Collections.IEnumerator Water_Timer_Co ()
	{
		bool free_water				= false;
		bool timer_active			= false;

		get_water_col.enabled		= true;
			
		// The 60-minute pass is checked first, so when both flags are 1 the 30-minute pass is
		// ignored; only the 60-minute case disables the get button.
		if(csMaster.PI.water_60_free == 1)
		{
			// 720 units of 5 seconds make 3600 seconds, one hour; at 720 or more the free period
			// is over.
			if(csMaster.PI.water_60_free_5sec < 720)
			{
				free_water			= true;
				timer_active		= true;
				free_timer			= 0;
				
				get_water_col.enabled = false;
			}
		}
		else if(csMaster.PI.water_30_free == 1)
		{
			if(csMaster.PI.water_30_free_5sec < 360)
			{
				free_water			= true;
				timer_active		= true;
				free_timer			= 0;
			}
		}
		
		if(free_water == true)
		{
			if(csMaster.PI.water_60_free == 1)
			{
				if(csMaster.PI.water_60_free_5sec < 720)
				{
					// Example: 100 units already used gives 3600 - 500 = 3100 seconds, shown as
					// 51:40.
					water_timer		= (short)(3600 - csMaster.PI.water_60_free_5sec * 5);
				}
			}
			else if(csMaster.PI.water_30_free == 1)
			{
				if(csMaster.PI.water_30_free_5sec < 360)
				{
					// Same scheme for half an hour: 360 units of 5 seconds make 1800 seconds.
					water_timer		= (short)(1800 - csMaster.PI.water_30_free_5sec * 5);
				}
			}
			
			timer_text.color		= Color.red;
			count_text.text			= string.Empty;
			water_marker.spriteName	= "icon_water_infinity";
		}
		else
		{
			water_marker.spriteName	= "icon_water";
			count_text.text			= csMaster.PI.water_count.ToString();

			if(csMaster.PI.premium_bronze == 1)
			{
				count_text.color	= new Color(1.0f, 0.8f, 0.0f, 1.0f);
				timer_text.color	= new Color(1.0f, 0.8f, 0.0f, 1.0f);
			}
			else
			{
				count_text.color	= Color.white;
				timer_text.color	= Color.white;
			}

			// A count of 5 counts as full, so no countdown runs and the get button is disabled
			// below.
			if(csMaster.PI.water_count == 5)
			{
				timer_text.text		= "充分";
			}
			else if(csMaster.PI.premium_bronze == 1)
			{
				water_timer			= (short)csMaster.PI.water_timer;
				timer_active		= true;
			}
			else
			{
				water_timer			= (short)csMaster.PI.water_timer;
				timer_active		= true;
			}
			
			if(csMaster.PI.water_count == 5)
			{
				get_water_col.enabled = false;
			}
			else
			{
				get_water_col.enabled = true;
			}
		}

		if(timer_active == true)
		{
			int min;
			int sec;

			while(true)
			{
				// Example: 3100 seconds gives 51 minutes and 40 seconds.
				min					= water_timer / 60;
				sec					= water_timer % 60;
				
				timer_text.text		= min.ToString("00") + ":" + sec.ToString("00");
			
				yield return new WaitForSeconds(1.0f);
	
				// Decrement after the wait, so the value shown stays up for a full second.
				--water_timer;
				
				if(free_water == true)
				{
					++free_timer;
					
					// Every 5 seconds of free time is reported once, matching the 5-second units
					// of the free counters.
					if(free_timer == 5)
					{
						free_timer	= 0;

						csMaster.Water_Free_Time();
					}
				}

				// Zero is still shown for a second before the loop ends, so a timer of N runs N +
				// 1 ticks.
				if(water_timer < 0) { break; }
			}

			timer_text.text = "00:00";

			// When the timer expires, bronze premium grants water through its own call and
			// notifies the root with popup 12; otherwise a normal water grant is made.
			if(csMaster.PI.premium_bronze == 1)
			{
				csMaster.Premium_Bronze_Get();

				this_pos.root.SendMessage("Pop_Choice", 12);
				this_pos.root.SendMessage("Water_Premium_Get");
			}
			else
			{
				csMaster.Water_Get();
			}

			// After one frame the coroutine starts again so the mode and labels are rebuilt from
			// the updated player data.
			yield return null;

			StopCoroutine("Water_Timer_Co");
			StartCoroutine("Water_Timer_Co");
		}
	}
}
