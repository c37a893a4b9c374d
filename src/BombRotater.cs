using UnityEngine;

// used for powerups / ammo pickups
public class BombRotater : MonoBehaviour
{ 
    // Control the speed of the rotation
   const float SPEED = 250.0f;
   
   /// <summary>
   /// Spin rate is independent of frame rate: 250 degrees per second, about 1.44 s per turn.
   /// </summary>
   void Update(){
       // Rotate the object around the Y axis 
       transform.Rotate (Vector3.up * SPEED * Time.deltaTime);
  }
}
