/*
 * Handles head hits by applying triple bullet damage to the root Status and then setting one of
 * ten static head flags chosen by the collider's tag. Hit_Body reads these flags in OnHit and
 * Update to count hits and react for the matching enemy. Hit_Body.Update clears each flag once it
 * has counted it, and Start clears them all.
 */
using UnityEngine;

public class Hit_Head : AS_BulletHiter 
{
   public static bool head1;
   public static bool head2;
   public static bool head3;
   public static bool head4;
   public static bool head5;
   public static bool head6;
   public static bool head7;
   public static bool head8;
   public static bool head9;
   public static bool head10;

   void Start()
   {
       head1 = false;
       head2 = false;
       head3 = false;
       head4 = false;
       head5 = false;
       head6 = false;
       head7 = false;
       head8 = false;
       head9 = false;
       head10 = false;
   }

   public override void OnHit (RaycastHit hit, AS_Bullet bullet)
   {
       // Damage is tripled, so 25 becomes 75. The last argument is always 2, whereas Hit_Body
       // passes 0 or 1.
       if(RootObject.GetComponent<Status>())
       RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage * 3, bullet.transform.forward * bullet.HitForce, 2);
       AddAudio(hit.point);

       base.OnHit(hit, bullet);
       Debug.Log("hit name = " + hit.collider.name);
       // The tags hit_head1 to hit_head10 map one-to-one onto head1 to head10, and a flag once set
       // stays true until Hit_Body.Update counts it.
       if (hit.collider.gameObject.tag == "hit_head1")
       {
           head1 = true;
       }
       if (hit.collider.gameObject.tag == "hit_head2")
       {
           head2 = true;
       }
       if (hit.collider.gameObject.tag == "hit_head3")
       {
           head3 = true;
       }
       if (hit.collider.gameObject.tag == "hit_head4")
       {
           head4 = true;
       }
       if (hit.collider.gameObject.tag == "hit_head5")
       {
           head5 = true;
       }
       if (hit.collider.gameObject.tag == "hit_head6")
       {
           head6 = true;
       }
       if (hit.collider.gameObject.tag == "hit_head7")
       {
           head7 = true;
       }
       if (hit.collider.gameObject.tag == "hit_head8")
       {
           head8 = true;
       }
       if (hit.collider.gameObject.tag == "hit_head9")
       {
           head9 = true;
       }
       if (hit.collider.gameObject.tag == "hit_head10")
       {
           head10 = true;
       }

   }
}
