/*
 * Controls two screen-edge overlays, each made of four child renderers: one tinted from the public
 * color fields while its Animation clips play, and one whose opacity and texture scroll follow
 * progress toward the stage goal. Active changes modes by setting flags and toggling objects, and
 * Update reads those flags each frame to push colors and offsets into the cached materials. Awake
 * caches the materials and leaves both overlays hidden.
 */
using UnityEngine;

public class csEdgeColorBoss : MonoBehaviour
{
	bool edge_active;
	
	bool edge_fever_active;
	bool edge_fever_fade_out;

	public float color_r;
	public float color_g;
	public float color_b;
	public float color_a;
	
	float mat_off_y;
	float timer;
	
	Color edge_color = Color.white;

	Animation this_ani;
	GameObject edge_dead_obj;
	GameObject edge_fever_obj;
	Material[] edge_dead_color_mat = new Material[4];
	Material[] edge_fever_color_mat = new Material[4];

	void Awake ()
	{
		Transform this_pos = transform;
		
		edge_dead_obj = this_pos.FindChild("Edge_Color_Dead").gameObject;
		edge_fever_obj = this_pos.FindChild("Edge_Color_Fever").gameObject;
		
		this_ani = this_pos.animation;
		
		for(int i=0; i<4; ++i)
		{
			// Reading renderer.material gives each renderer its own material instance, so the
			// color changes below do not alter the shared asset.
			edge_dead_color_mat[i] = edge_dead_obj.transform.FindChild("Color_"+i).renderer.material;
			edge_fever_color_mat[i] = edge_fever_obj.transform.FindChild("Color_"+i).renderer.material;
		}
		
		Active(3);
		
		timer = 1;
		
		edge_fever_fade_out = false;
		edge_fever_active = false;
		
		edge_fever_obj.SetActive(false);
	}
	
	void Update ()
	{
		if(edge_active)
		{
			// The public fields are copied every frame while the dead edge is on, so anything that
			// changes them at run time changes all four colors.
			edge_color = new Color(color_r,color_g,color_b,color_a);

			for(int i=0; i<4; ++i)
			{
				edge_dead_color_mat[i].color = edge_color;
			}
		}
		
		if(edge_fever_active)
		{
			float force_temp = 0;
			
			if(csMaster.SI[csMaster.stage_num].goal_type == 1)
			{
				// Progress is scaled so the edge is invisible up to 75% of the goal and fully
				// opaque at 100%: 0.9 of goal_count gives 4 × 0.9 - 3 = 0.6. The 4f makes the
				// division floating point.
				force_temp = (4f*csMaster.score/csMaster.SI[csMaster.stage_num].goal_count)-3;
			}
			else
			{
				force_temp = (4f*csMaster.stage_goal_count/csMaster.SI[csMaster.stage_num].goal_count)-3;
			}

			edge_color = new Color(1,1,1,force_temp);
			
			// Scroll speed follows the same value, so the texture moves faster as the goal gets
			// closer.
			mat_off_y += Time.deltaTime*force_temp*1.5f;
			
			for(int i=0; i<4; ++i)
			{
				edge_fever_color_mat[i].color = edge_color;
				edge_fever_color_mat[i].mainTextureOffset = new Vector2(0,mat_off_y);
			}
		}
		
		if(edge_fever_fade_out)
		{
			timer -= Time.deltaTime;
			
			// Scrolling continues from the last offset but slows as timer falls, while alpha drops
			// from 1 to 0 over about one second.
			mat_off_y += Time.deltaTime*timer;
			
			edge_color = new Color(1,1,1,timer);
	
			for(int i=0; i<4; ++i)
			{
				edge_fever_color_mat[i].color = edge_color;
				edge_fever_color_mat[i].mainTextureOffset = new Vector2(0,mat_off_y);
			}
			
			if(timer < 0)
			{
				edge_fever_fade_out = false;
				
				timer = 1;
				
				edge_fever_obj.SetActive(false);
			}
		}
	}
	
	void Active (int temp)
	{
		switch(temp)
		{
		/// 色を戻して点滅開始(通常から鬱モード)
		case 1:

			edge_active = true;
			edge_dead_obj.SetActive(true);
			for(int i=0; i<4; ++i)
			{
				edge_dead_color_mat[i].color = Color.clear;
			}
			
			this_ani.Stop("Edge_Color_1");
			this_ani.Play("Edge_Color_0");

			break;
			
		/// 色を戻して点滅開始(デッド状態継続の時)
		case 2:

			// Starts only when the dead edge is off, so repeated calls do not restart
			// Edge_Color_1.
			if(!edge_active)
			{
				edge_active = true;
				edge_dead_obj.SetActive(true);
				for(int i=0; i<4; ++i)
				{
					edge_dead_color_mat[i].color = Color.clear;
				}
				
				this_ani.Play("Edge_Color_1");
			}

			break;
			
		/// 色を戻して点滅停止
		case 3:

			this_ani.Stop("Edge_Color_0");
			this_ani.Stop("Edge_Color_1");
			
			edge_active = false;
			edge_dead_obj.SetActive(false);
			for(int i=0; i<4; ++i)
			{
				edge_dead_color_mat[i].color = Color.clear;
			}

			break;
			
		/// フィーバー開始
		case 4:

			edge_fever_active = true;
			edge_fever_obj.SetActive(true);
			for(int i=0; i<4; ++i)
			{
				edge_fever_color_mat[i].color = Color.clear;
			}

			break;
			
		/// フィーバー終了
		case 5:

			edge_fever_active = false;
			// The fever overlay stays visible until the fade in Update finishes and deactivates
			// it.
			edge_fever_fade_out = true;
			
			break;
		}
	}
}
