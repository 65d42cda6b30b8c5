using UnityEngine;

/// <summary>
/// Camera for the vertical runner. camera_state picks the mode: 0 follows the player in LateUpdate,
/// 1 to 5 are timed moves in Update, and 10 or 100 leave the camera where it is.
/// </summary>
public class csCamera : MonoBehaviour
{
	private byte camera_state;
	private float timer;
	private float move_stage_speed;
	private float move_smooth_x;
	private float move_smooth_z;
	
	private Vector3 this_vec_pos;
	private Vector3 target_vec_pos;
	private Vector3 player_offset;
	
	private Animation camera_ani;
	private Transform this_pos;
	
	private byte camera_pos_x_max = 14;
	
	//지속적인 게임 진행시 달리는 거리
	private byte camera_pos_z_max = 22;
	
	//카메라가 플레이어를 카메라가 바라볼 수 있는 시야
	private byte camera_pos_y_standard = 28;
	
	//카메라가 멈출 수 있는 카메라의 z축 경계
	private float camera_pos_z_limit = -3.9f;
	
	//카메라 중지 후 중지되는 감도
	//중지 후 느려짐.
	private byte camera_pos_z_moving = 8;
	
	//카메라의 이동 속도
	private float move_smooth_speed = 10;
	
	private void Awake()
	{
		this_pos = transform;
		camera_ani = this_pos.animation;
		// 100 matches no case, so the camera stays still until Start_Player sets state 0.
		camera_state = 100;
	}
	private void Start_Player()
	{
		//게임 시작
		this_pos.position = new Vector3(csObjectBank.player_boss_pos.position.x, camera_pos_y_standard, camera_pos_z_limit);
		camera_state = 0;
	}
	private void LateUpdate()
	{
		switch(camera_state)
		{
		//평상 시
		case 0:
			//플레이어와 카메라의 현재 위치 간에 거리 체크
			player_offset = csObjectBank.player_boss_pos.position - this_pos.position;
			
			//카메라에서 정상 거리 시 플레이어의 좌우 이동
			if(player_offset.x > camera_pos_x_max)
			{
				// Dead zone of camera_pos_x_max. With the player at x=20 and the camera at x=0,
				// the target is 20-14=6. The camera only moves sideways once the player leaves the
				// band.
				move_smooth_x = csObjectBank.player_boss_pos.position.x - camera_pos_x_max;
			}
			else if(player_offset.x < -camera_pos_x_max)
			{
				move_smooth_x = csObjectBank.player_boss_pos.position.x + camera_pos_x_max;
			}
			else
			{
				move_smooth_x = this_pos.position.x;
			}
			

			//카메라의 z축 설정
			//카메라가 설정 값보다 앞에 있을 때 카메라 지속 이동
			if(player_offset.z > camera_pos_z_max)
			{
				// The player is more than 22 ahead, so keep the camera 22 behind. A player at
				// z=130 gives a target of 108.
				move_smooth_z = csObjectBank.player_boss_pos.position.z - camera_pos_z_max;
			}
			//카메라가 특정 값 이하일 때 플레이어가 일정 범위 내에 이동할 때 카메라 정지
			//이후 플레이어가 뒤쳐져 정지된 카메라와의 간격이 정해진 거리 간격 이상일 때
			//일정한 카메라의 이동처리
			else if(this_pos.position.z > camera_pos_z_limit)
			{
				// Past the stage limit, the camera moves again only when the gap drops below
				// 22-8=14. Otherwise move_smooth_z keeps its value from the last frame.
				if(player_offset.z < camera_pos_z_max - camera_pos_z_moving)
				{
					// This holds the camera 14 units behind the player while the player lags.
					move_smooth_z = csObjectBank.player_boss_pos.position.z - (camera_pos_z_max - camera_pos_z_moving);
				}	
			}
			else
			{
				move_smooth_z = this_pos.position.z;
			}
			
			//카메라 이동 처리
			this_pos.position = Vector3.Lerp(this_pos.position, new Vector3(move_smooth_x, this_pos.position.y, move_smooth_z), csObjectBank.time_delta_time * move_smooth_speed);
			break;
		}
	}
	//울림 이벤트
	private void Shake()
	{
		// Stopping first restarts the shake clip when it is already playing.
		camera_ani.Stop("Camera_0");
		camera_ani.Play("Camera_0");
	}
	private void Update()
	{
		switch(camera_state)
		{
		case 1:
			// Covers the move in about 0.67 s. At timer 1 the camera sits exactly on
			// target_vec_pos.
			timer += csObjectBank.time_delta_time * 1.5f;
			this_pos.position = Vector3.Lerp(this_vec_pos, target_vec_pos, timer);
			
			if(timer >= 1)
			{
				camera_state = 0;
			}
			break;
		case 2:
			timer += csObjectBank.time_delta_time;
			// Cubic ease. It gives 0.028 at t=0 and about 1.048 at t=2, and Lerp clamps anything
			// above 1.
			move_stage_speed = 0.16f * timer * timer * timer - 0.75f * timer * timer + 1.37f * timer + 0.028f;
			this_pos.position = Vector3.Lerp(this_vec_pos, target_vec_pos, move_stage_speed);
			
			if(timer >= 2)
			{
				// Timer is already at least 1 when state 1 starts, so state 1 snaps to
				// target_vec_pos on its next frame and then hands back to state 0.
				camera_state = 1;
			}
			break;
		case 3:
			timer += csObjectBank.time_delta_time;
			this_pos.position = Vector3.Lerp(this_vec_pos, target_vec_pos, timer);
			// Over one second the field of view narrows from 50 to 20 and the pitch rises from 60
			// to 90 degrees.
			camera.fieldOfView = 50 - 30 * timer;
			transform.eulerAngles = new Vector3(60 + timer * 30, 0 ,0);
			
			if(timer >= 1)
			{
				camera_state = 10;
			}
			break;
		case 4:
			timer += csObjectBank.time_delta_time;
			move_stage_speed = 0.16f * timer * timer * timer - 0.75f * timer * timer + 1.37f * timer + 0.028f;
			this_pos.position = Vector3.Lerp(this_vec_pos, target_vec_pos, move_stage_speed);
			
			if(timer >= 2)
			{
				camera_state = 1;
			}
			break;
		case 5:
			// Half-second move. State 10 leaves the camera where it stops until Active_Camera
			// returns it to following.
			timer += csObjectBank.time_delta_time * 2;
			this_pos.position = Vector3.Lerp(this_vec_pos, target_vec_pos, timer);
			
			if(timer >= 1)
			{
				camera_state = 10;
			}
			break;
		}
	}
	
	//새로운 맵, 새로운 스테이지 생성 시 일정 거리에 플레이어가 왔을 때
	//해당 포인트에서 카메라가 이동하지 못하게 함.
	//플레이어가 뒤쳐졌을 경우 일정 거리의 간격을 두고 카메라 이동
	private void Camera_Limit(ushort temp)
	{
		//플레이어의 계속 이동 방지.
		camera_pos_z_limit = temp - 3.9f;
	}
	private void Cannon_Active(ushort temp) {
		
		timer = 0;
		this_vec_pos = this_pos.position;
		// Recentres x to 0 and parks z 3.9 before the given stage line, the same offset
		// Camera_Limit uses.
		target_vec_pos = new Vector3(0, this_pos.position.y, temp - 3.9f);
		//이동거리 설정
		camera_state = 1;
	}
	private void Cannon_Object_Active(int temp) {
		
		timer = 0;
		this_vec_pos = this_pos.position;
		target_vec_pos = new Vector3(0, this_pos.position.y, temp);
		//이동거리 설정
		camera_state = 5;
	}
	private void Active_Camera() {
		
		camera_state = 0;
		
	}
}
