/*
 * Schedules a local reminder whenever the object is disabled and cancels it by the same id when
 * the object is enabled again, so re-enabling before it fires removes it.
 */
using UnityEngine;

public class NotificationTest : MonoBehaviour {
	private float sleepUntil;
	private void OnEnable() 
	{
	LocalNotification.CancelNotification(1);
	}
	void OnDisable() {
		// Random.Range with ints excludes its upper bound, so numirka is 1, 2 or 3 and exactly one
		// of the three messages is sent.
		int numirka = Random.Range (1, 4);
		if (numirka == 1) 
		{
		// All three use id 1, the one OnEnable cancels, with the same delay argument of 5 and the
		// same colour; only the body text differs.
		LocalNotification.SendNotification(1, 5, "ПДД", "Вы давно не решали билеты ПДД. Зайдите в приложение", new Color32(0xff, 0x44, 0x44, 0xff), true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
		}

		if (numirka == 2) 
		{
		LocalNotification.SendNotification(1, 5, "ПДД", "Повторение мать учения! Пора решать билеты ПДД.", new Color32(0xff, 0x44, 0x44, 0xff), true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
		}

		if (numirka == 3) 
		{
		LocalNotification.SendNotification(1, 5, "ПДД", "Знание ПДД залог безопасности! Освежите свои знания.", new Color32(0xff, 0x44, 0x44, 0xff), true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
		}




	}
}
