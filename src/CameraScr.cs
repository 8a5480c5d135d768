/*
 * Scales the main camera's orthographic size by screen height over width so the visible width
 * stays fixed; 9 at 1080x1920 gives 16.
 */
using UnityEngine;
 
 public class CameraScr : MonoBehaviour
 {
     public float needWidth = 9.0f;
     // Use this for initialization
     void Awake()
     {
         Camera.main.orthographicSize = needWidth/Screen.width*Screen.height;
     }
 
     public void setSize(float new_size){
         Camera.main.orthographicSize = new_size/Screen.width*Screen.height;
     }
 }
