/*
 * Acts as the stage goal. When the player touches its trigger, Fire stops the stage timer and
 * pulls the player in for 0.2 s, then plays the animation, sound and effect. It hides both hole
 * effects after 1 s, and 0.5 s later it ends the stage and stops the character. Stop_Active
 * cancels that sequence, and ReturnObject restores the effects and collider before pooling.
 */
using UnityEngine;
using System.Collections;

public class csGoal : MonoBehaviour {

	private bool suction_active;

	private Transform this_pos;
	private Animation this_ani;

	private GameObject eff_0;
	private GameObject eff_1;

	private void Awake ()
	{
		this_pos = transform;
		eff_0 = this_pos.FindChild("Black_Hole_Eff_1").gameObject;
		eff_1 = this_pos.FindChild("Black_Hole_Eff_2").gameObject;
		this_ani = this_pos.animation;
	}

	void Name()
	{
	}

	private void OnTriggerEnter (Collider coler)
	{
		if (coler.CompareTag("PLAYER"))
		{
			StartCoroutine("Fire");
		}
	}

	private void FixedUpdate ()
	{
		if (suction_active)
		{
			float dis = Vector3.Distance(this_pos.position, csObjectBank.player_boss_pos.position);
			Vector3 offset = this_pos.position - csObjectBank.player_boss_pos.position;

			if (dis > 0.1f)
			{
				// Pull speed is 20 times the remaining offset, so at 0.5 units away the player
				// moves at 10 units per second.
				csObjectBank.player_boss_pos.GetComponent<Rigidbody>().velocity = offset * 20f;
			}
		}
	}

	private IEnumerator Fire ()
	{
		csMaster.timer_switch(false);
		suction_active = true;

		yield return new WaitForSeconds(0.2f);

		suction_active = false;
		// Disabling the collider stops a second entry from restarting Fire.
		this_pos.collider.enabled = false;

		csObjectBank.player_boss_pos.BroadcastMessage("Other_Hole", 3);
		this_ani.Play();

		csAudioController.Effect_Control("hellolapiki_eff_blackhole001");

		Instantiate(csBundleDate.Effect[4], this_pos.position, this_pos.rotation);

		yield return new WaitForSeconds(1f);

		eff_0.SetActive(false);
		eff_1.SetActive(false);

		csAudioController.Effect_Control("hellolapiki_eff_whitehole001");

		yield return new WaitForSeconds(0.5f);

		csObjectBank.sub_ui_pos.SendMessage("Stage_Over");
		csObjectBank.player_boss_pos.SendMessage("Stop_Character");
	}

	private void ReturnObject ()
	{
		suction_active = false;
		this_pos.collider.enabled = true;
		eff_0.SetActive(true);
		eff_1.SetActive(true);

		csObjectBank.Base_Obj.goal.Enqueue(gameObject);
		gameObject.SetActive(false);
	}

	void Stop_Active()
	{
		// Cancels Fire part-way and re-arms the trigger but leaves the effects as they are;
		// ReturnObject restores those.
		StopCoroutine("Fire");
		suction_active = false;
		this_pos.collider.enabled = true;
	}
}
