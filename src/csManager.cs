using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Builds track sections ahead of the player, recycles old ones, moves the poison cloud, and fires
/// the cannon when the player falls behind the current section start.
/// </summary>
public class csManager : MonoBehaviour
{
	#region Boolean
	//Manager 스크립트 On-Off
	private bool manager_active;
	private bool map_gen_checker;
	private bool cannon_checker;
	private bool down_map_checker;
	private bool next_map_checker;
	#endregion Boolean
	
	#region ushort
	//Manager 스크립트 등록 시점에 플레이어가 바라보는 시선 이동
	private ushort this_map_down_pos_z;
	//Manager 스크립트 등록 시점에 플레이어가 바라보는 시선 이동
	private ushort this_map_up_pos_z;
	//Manager 스크립트 등록 시점에 플레이어가 바라보는 시선 이동
	private ushort this_map_length_0;
	//Manager 스크립트 등록 시점에 플레이어가 바라보는 시선 이동
	private ushort this_map_length_1;
	#endregion ushort
	
	#region GameObject
	//생성 스테이지 레벨 0 - 배경
	private GameObject next_level_0;
	//생성 스테이지 레벨 1 - 물
	private GameObject next_level_1;
	
	//이전 스테이지 레벨 0 - 배경
	private GameObject this_level_0;
	//이전 스테이지 레벨 1 - 물
	private GameObject this_level_1;
	
	private GameObject before_level_0;
	private GameObject before_level_1;
	
	//대포 객체
	private GameObject cannon_temp;
	#endregion GameObject
	
	//현재 Manager 스크립트가 적용된 오브젝트의 위치
	private Transform this_pos;
	//독가스의 위치
	private Transform poison_cloud_pos;
	//떨어지는 맵
	private Transform down_map_pos;
	
	//독가스 파티클
	private ParticleEmitter cloud;
	private float water_free_timer;
	
	private object message(params object[] args) 
	{
		return args;
	}
	
	private void Start_Game()
	{
		this_pos = transform;
		// Effect[28] is expected to have a child named Effect_28_1 with a ParticleEmitter.
		// FindChild returns null without it, and the cloud setup fails.
		GameObject temp = Instantiate(csBundleDate.Effect[28], this_pos.position, this_pos.rotation)as GameObject;
		temp.transform.position = new Vector3(0, 2, -2);
		temp.transform.eulerAngles = new Vector3(0, 0, 0);
		poison_cloud_pos = temp.transform;
		cloud = poison_cloud_pos.transform.FindChild("Effect_28_1").GetComponent<ParticleEmitter>();
		
		//첫 맵 하단 객체
		//초기에서 World_Map에서 버려지는 객체로 처리되었지만 초기화면 다시 이후 그대로 출력이 됨으로써
		//하단객체 오브젝트의 첫 초기값을 변경하는 것으로 조정.
		down_map_pos = csObjectBank.World_Map[csMaster.world_num].map_down.Dequeue().transform;
		// this_map_down_pos_z is still 0 here, so the lower piece starts at z=-6.65 and the cloud
		// at z=-1.75.
		down_map_pos.position = new Vector3(0, 0, this_map_down_pos_z - 6.65f);
		
		down_map_pos.gameObject.SetActive(true);
		
		//첫 맵의 대포는 highway 오브젝트 대기 객체 중 기본 대포 객체 활용
		cannon_temp = csObjectBank.Base_Obj.cannon_0.Dequeue();
		
		poison_cloud_pos.position = new Vector3(0, 2,this_map_down_pos_z-1.75f);
		
		cloud.emit = false;
		
		// The first sections are built half a second later. manager_active stays false until then,
		// so LateUpdate does nothing.
		Invoke("Map_Start", 0.5f);
		
		csMaster.map_num = 1;
		// The section count starts again each game (it was left from the last one).
		csMaster.stage = 0;
		water_free_timer = 0;
	}
	
	private void Map_Start()
	{
		Map_Gen();
		Map_Pos();
		//이벤트 발생체크
		manager_active = true;
	}
	private void Update()
	{
		water_free_timer += csObjectBank.time_delta_time;
		
		// Resetting to 0 drops any leftover time beyond 5 s, so calls can drift slightly later
		// than every 5 s.
		if(water_free_timer >= 5)
		{
			water_free_timer = 0;
			
			csMaster.Water_Free_Time();
		}
	}
	private void LateUpdate()
	{
		//이벤트 발생중이면...
		if(manager_active)
		{
			//플레이어가 Manager 스크립트가 적용된 오브젝트의 짧은 길이를 지나갔을때
			float z_pos = csObjectBank.player_boss_pos.position.z;
			
			//맵 재생성 발생
			if(map_gen_checker && z_pos > this_map_up_pos_z - 35)
			{
				// Each checker is a one-shot trigger, cleared here and re-armed only by Map_Pos or
				// Map_Pos_Cannon_Item_Active. A section therefore fires each event at most once.
				map_gen_checker = false;
				Map_Gen();
			}
			//현재 맵에서 대포 발사.
			if(cannon_checker && z_pos < this_map_down_pos_z)
			{
				// The cannon fires only when the player drops back behind the start of the current
				// section.
				cannon_checker = false;
				
				csMaster.Dead_Penalty();
				
				//기타 작용에 의해 데미지 미발생
				if(csMaster.CB_no_deadly_penalty > 0)
				{
					csObjectBank.sub_ui_pos.SendMessage("Active_Skill",21);
				}
				//배설 관련 대포 낙하 데미지 경감
				else if(csMaster.SCB_poison_defence <= 0)
				{	
					//배설물 구름
					csObjectBank.player_boss_pos.SendMessage("Dead_Penalty");
					csObjectBank.sub_ui_pos.SendMessage("Dead_Penalty");
					csObjectBank.sub_ui_pos.FindChild("Camera/Edge_Color").SendMessage("Active", 2);
					
					//배설물: 음성 재생
					csAudioController.CVoice_Control("hellolapiki_voc_ch"+csMaster.character_num.ToString("000")+"_falloff001");
				}
				else
				{
					// A stored defence absorbs this one hit and is used up. The penalty messages
					// are skipped.
					csMaster.SCB_poison_defence = 0;
				}
				
				Active_Cannon();
				cloud.emit = true;
			}
			//카메라가 특정 위치부터 플레이어 진행을 추적
			if(next_map_checker && z_pos > this_map_up_pos_z + 5)
			{
				// The player is 5 past the newest section end, so that section becomes the current
				// one.
				next_map_checker = false;
				Map_Pos();
			}
			//대포에서 멀어졌을 때 떨어지는 맵 처리.
			if(down_map_checker && z_pos > this_map_down_pos_z + 20)
			{
				// Sections are returned 20 units after the player passes the current start.
				// Clearing the references keeps them from being returned twice.
				down_map_checker = false;
				
				if(before_level_0 != null)
				{
					before_level_0.SendMessage("ReturnObject");
					before_level_0 = null;
				}
				if(before_level_1 != null)
				{
					before_level_1.SendMessage("ReturnObject");
					before_level_1 = null;
				}
			}
		}
	}
	
	private void Active_Cannon()
	{
		//전방에 사용할 대포 위치 조정.
		csObjectBank.main_camera_pos.SendMessage("Cannon_Active", this_map_down_pos_z);
		// Sits the cannon 5.1 past the current section start, below the track at y=-7.
		cannon_temp.transform.position = new Vector3(0, -7, this_map_down_pos_z + 5.1f);
		cannon_temp.transform.rotation = this_pos.rotation;
		//대포의 발동
		
		cannon_temp.SetActive(true);
		cannon_temp.SendMessage("Active_Object", this_map_down_pos_z);
	}
	//아이템 발동
	private void Cannon_Active()
	{
		cannon_checker = true;
	}
	//플레이어가 일정 거리에 가면 1회성으로 발동하는 함수
	private void Map_Pos()
	{
		//로드 맵의 이전 맵의 길이
		this_map_down_pos_z=this_map_up_pos_z;
		//가장 최신 맵의 길이.
		this_map_up_pos_z += (ushort)(this_map_length_0 + this_map_length_1);
		
		csMaster.stage++;
		
		//유저가 진행을 하더라도 이벤트 발생 시 해당 위치 정지
		//느리게 진행 시 일정 거리 이후 카메라도 이동.
		csObjectBank.main_camera_pos.SendMessage("Camera_Limit", this_map_down_pos_z);
		
		down_map_pos.position = new Vector3(0, 0, this_map_down_pos_z - 6.65f);
		
		if(next_level_0 != null)
		{
			// Rotates next to this and this to before. The before pieces are returned later by the
			// down_map_checker branch in LateUpdate.
			before_level_0 = this_level_0;
			
			this_level_0 = next_level_0;
			next_level_0 = null;
			
			if(before_level_0 != null) {
				
				before_level_0.name = "Before_0";
			}
			this_level_0.name = "This";
		}
		if(next_level_1 != null)
		{
			before_level_1 = this_level_1;
			
			this_level_1 = next_level_1;
			next_level_1 = null;
			if(before_level_1 != null) {
				
				before_level_1.name = "Before_1";
			}
			this_level_1.name = "This";
		}
		else if(next_level_1 == null)
		{
			before_level_1 = this_level_1;
			
			this_level_1 = null;
			
			if(before_level_1 != null) {
				
				before_level_1.name = "Before_1";
			}
		}
		
		map_gen_checker = true;
		next_map_checker = true;
		down_map_checker = true;
		
		//폭탄의 이동.
		StartCoroutine("Poison_Cloud");
		
		//원통 막 이동
		csObjectBank.manager_pos.SendMessage("Bar_Collider_Active");
		
		if(this_level_0 != null) {
			this_level_0.SendMessage("Bar_Active");
		}
		if(this_level_1 != null) {
			this_level_1.SendMessage("Bar_Active");
		}
	}
	
	//표준 이벤트 : 아이템으로 넘어가는 생성 : 맵의 길이 : 
	private void Map_Pos_Cannon_Item_Active()
	{
		//새로운 맵의 하단 위치 및 상단 위치 조정, 기존의 코드에서는 하단위치를 다시 처음부터 처리함.
		//그러나. 순차적으로 처리를 해 줌으로 인해
		this_map_up_pos_z += 100;
		
		//유저가 진행을 하더라도 이벤트 발생 시 해당 위치 정지
		//느리게 진행 시 일정 거리 이후 카메라도 이동.
		
		csObjectBank.main_camera_pos.SendMessage("Camera_Limit", this_map_down_pos_z);
		
		if(next_level_0 != null)
		{
			before_level_0 = this_level_0;
			
			this_level_0 = next_level_0;
			next_level_0 = null;
			if(before_level_0 != null) {
				
				before_level_0.name = "Before_0";
			}
			this_level_0.name = "This";
		}
		if(next_level_1 != null)
		{
			before_level_1 = this_level_1;
			
			this_level_1 = next_level_1;
			next_level_1 = null;
			if(before_level_1 != null) {
				
				before_level_1.name = "Before_1";
			}
			this_level_1.name = "This";
		}
		else if(next_level_1 == null)
		{
			before_level_1 = this_level_1;
			
			this_level_1 = null;
			if(before_level_1 != null) {
				
				before_level_1.name = "Before_1";
			}
		}
		
		//효율성을 위해 다시 개체의 이벤트 추가
		cannon_checker = true;
		map_gen_checker = true;
		next_map_checker = true;
		down_map_checker = true;
		
		//카운팅에 의해 맵의 배열이 0으로 바뀌지 않도록 확언.
		csMaster.stage++;
		
		//폭탄의 이동.
		StartCoroutine("Poison_Cloud");
	}
	private IEnumerator Poison_Cloud()
	{
		// Emission stays off for two frames before and after the move, so no particles spawn along
		// the jump.
		cloud.emit = false;
		yield return null;
		yield return null;
		
		poison_cloud_pos.position = new Vector3(0, 2, this_map_down_pos_z-1.75f);
		
		yield return null;
		yield return null;
		
		cloud.emit = true;
		
		if(csMaster.stage == 10000)
		{
			Application.Quit();
		}
	}
	//맵 및 지형, 장애물, 아이템 생성.
	private void Map_Gen()
	{
		// Stage_Level[map_num] must exist for each section built. map_num starts at 1 and rises by
		// one per section.
		Map_Gen_Module(true, csBundleDate.Stage_Level[csMaster.map_num].map_num, csBundleDate.Stage_Level[csMaster.map_num].level);
       
		//맵의 종류 계산
		csMaster.map_num++;
	}
	//프로토뷰 설계 때 쓰인 맵 생성 함수.
	private void Map_Gen_Module(bool level, ushort next_map_num, GameObject level_obj)
	{
		// An unlisted map code leaves this queue empty, and Dequeue then throws
		// InvalidOperationException.
		Queue<GameObject> temp = new Queue<GameObject>();
		switch(next_map_num)
		{
		//맵의 길이가 100
		case 101:
			temp = csObjectBank.World_Map[csMaster.world_num].map_101;
			break;
		case 102:
			temp = csObjectBank.World_Map[csMaster.world_num].map_102;
			break;
		case 103:
			temp = csObjectBank.World_Map[csMaster.world_num].map_103;
			break;
		case 104:
			temp = csObjectBank.World_Map[csMaster.world_num].map_104;
			break;
			
		//맵의 길이가 200
		case 201:
			temp = csObjectBank.World_Map[csMaster.world_num].map_201;
			break;
		case 202:
			temp = csObjectBank.World_Map[csMaster.world_num].map_202;
			break;
		case 203:
			temp = csObjectBank.World_Map[csMaster.world_num].map_203;
			break;
		case 204:
			temp = csObjectBank.World_Map[csMaster.world_num].map_204;
			break;
			
		//맵의 길이가 300
		case 301:
			temp = csObjectBank.World_Map[csMaster.world_num].map_301;
			break;
		case 302:
			temp = csObjectBank.World_Map[csMaster.world_num].map_302;
			break;
		case 303:
			temp = csObjectBank.World_Map[csMaster.world_num].map_303;
			break;
		case 304:
			temp = csObjectBank.World_Map[csMaster.world_num].map_304;
			break;
		case 305:
			temp = csObjectBank.World_Map[csMaster.world_num].map_305;
			break;
		}
		
			
		// Codes 1xx, 2xx and 3xx set lengths 50, 100 and 150. Any other code keeps the previous
		// length.
		this_map_length_1 = 0;
			
		//실제 길이값과 객체의 o 좌표는 같음.
		//길이 100 = 실제값
		if(next_map_num >= 100 && next_map_num < 200)
		{
			if(level)
			{
				this_map_length_0 = 50;
			}
			else
			{
				this_map_length_1 = 50;
			}
		}//길이 200 = 실제값
		else if(next_map_num >= 200 && next_map_num < 300)
		{
			if(level)
			{
				this_map_length_0 = 100;
			}
			else
			{
				this_map_length_1 = 100;
			}
		}//길이 300 = 실제값
		else if(next_map_num >= 300 && next_map_num < 400)
		{
			if(level)
			{
				this_map_length_0 = 150;
			}
			else
			{
				this_map_length_1 = 150;
			}
		}
		ushort section_center_z = 0;
		if(level)
		{

			// Places the section centre half a length past the current end. With up 50 and a
			// length of 100, the centre is at 100. The ushort cast truncates fractions.
			section_center_z =(ushort)( this_map_up_pos_z + this_map_length_0 * 0.5f);
		}
		else
		{
			section_center_z = (ushort)( this_map_up_pos_z + this_map_length_0 + this_map_length_1 * 0.5f);
		}
		
		if(level)
		{
			//실제 사용할 부분으로 이동
			next_level_0 = temp.Dequeue();
			next_level_0.transform.position = new Vector3(0, 0, section_center_z);
			//순차적으로 돌기 때문에 식별하기 쉽게 이름을 부름.
			next_level_0.name = "Next_0";
			
			// The level prefab is parented to the section, so it comes back with it when the
			// section is recycled.
			GameObject bar = Instantiate(level_obj,
				                         new Vector3(0, 0, section_center_z),
				                         this_pos.rotation) as GameObject;
			bar.transform.parent = next_level_0.transform;
			bar.name = "Level";
		}
		else
		{
			next_level_1 = temp.Dequeue();
			next_level_1.transform.position = new Vector3(0, 0, section_center_z);
			next_level_1.name = "Next_1";
			
			GameObject bar = Instantiate(level_obj,
				                         new Vector3(0, 0, section_center_z),
				                         this_pos.rotation) as GameObject;
			bar.transform.parent = next_level_1.transform;
			bar.name = "Level";
		}
		
		if(level)
		{
			next_level_0.SendMessage("Active_Object", next_map_num);
		}
		else
		{
			next_level_1.SendMessage("Active_Object", next_map_num);
		}
		
	}

	private void Start_And_FeverEnd_Cannon()
	{
		cannon_temp.SendMessage("Active_Object", this_map_up_pos_z);
	}
	private void Start_Cannon_Active()
	{
		cannon_temp.SendMessage("Active_Object", this_map_down_pos_z);
	}
	//특정 아이템 발동
	private void Emergency_Escape()
	{
		// Fires the cannon only while this manager component is enabled.
		if(this.gameObject.GetComponent<csManager>().enabled)
		{
			Active_Cannon();
		}
	}
}
