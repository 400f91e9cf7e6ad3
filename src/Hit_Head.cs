/*
 * Handles a bullet striking a head collider: applies 10000 damage to the root object's Status,
 * then plays the hit sound and base handling.
 */
using System;
using UnityEngine;

public class Hit_Head : AS_BulletHiter
{
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
        if(RootObject.GetComponent(typeof(Status)))
        {
            ((Status)RootObject.GetComponent(typeof(Status))).ApplyDamage(10000 ,   bullet.transform.forward * UnityEngine.Random.Range(0, 20) ,  2);  
        }
		
		AddAudio(hit.point);
		base.OnHit (hit, bullet);
	}
}
