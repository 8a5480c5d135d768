/*
 * Rotates this object about z while a left or right button is held. downL and downR set state to 1
 * or 2, either up method sets it back to 0, and FixedUpdate adds 0.5 or -0.5 degrees per physics
 * step. In hard mode, Start sets the time scale back to 1.
 */
using UnityEngine;

public class RotateWorldScr : MonoBehaviour {

    float ang;
    Transform tr;
    Vector3 vec = new Vector3(0,0,0);

    float spd = 0.5f;
    int state=0;
    void Awake()
    {
        tr = transform;
    }

    void Start()
    {
        if (MyConst.isHard)
        {
            Time.timeScale = 1;
        }
    }

    void FixedUpdate()
    {

        if (state == 0)
            return;
        if(state==1)
        vec.z += spd; 
        if (state == 2)
            vec.z+= -spd; 
        
        tr.eulerAngles = vec;

    }

    public void downL()
    {
        state = 1;
    }

    public void downR()
    {
        state = 2;
    }

    public void upL()
    {
        state = 0;
    }
    public void upR()
    {
        state = 0;
    }
}
