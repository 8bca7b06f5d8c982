using UnityEngine;

/// <summary>
/// Sample that reads every stick and zone of a TouchController each frame without acting on the
/// values.
/// </summary>
public class testdamage : MonoBehaviour
{
    /// <summary>
    /// Leaving this null skips all input reading.
    /// </summary>
    public TouchController ctrl = null;

    /// <summary>
    /// Sticks and zones are numbered separately, so both can use index 0.
    /// </summary>
    public const int STICK_WALK = 0;

    public const int ZONE_FIRE = 0;
    public const int ZONE_RELOAD = 1;
    public const int ZONE_WEAPONCHANGE = 2;
    public const int ZONE_AIM = 3;
    public const int ZONE_PAUSE = 4;

    void Update()
    {
        if (ctrl != null)
        {
            TouchStick st0 = ctrl.GetStick(STICK_WALK);

            TouchZone z0 = ctrl.GetZone(ZONE_FIRE);
            TouchZone z1 = ctrl.GetZone(ZONE_RELOAD);
            TouchZone z2 = ctrl.GetZone(ZONE_WEAPONCHANGE);
            TouchZone z3 = ctrl.GetZone(ZONE_AIM);
            TouchZone z4 = ctrl.GetZone(ZONE_PAUSE);

            //-----------------------
            //stick 0

            if (st0.Pressed())
            {
                Vector2 _vec = st0.GetVec();				//vector of difference between stick pos and stick center
                float _tilt = st0.GetTilt();				//input value of stick tilt
                float _ang = st0.GetAngle();				//angle of stick tilt in degrees
                TouchStick.StickDir _dir = st0.GetDigitalDir(
                    true);	//digital direction of stick tilt, with diagonals
                Vector3 _vec3d = st0.GetVec3d(false, 0.0f);	//vector3 of stick vec x, z
            }


            //-----------------------
            //zone 0

            if (z0.UniPressed())
            {
                float _t = z0.GetMultiTouchDuration();		//pressing duration in seconds
                Vector2 _pos = z0.GetMultiPos();	//zone pressed position
                Vector2 _delta = z0.GetMultiDragDelta();	//finger dragging vector
                // Passing true returns velocity rather than the distance dragged.
                Vector2 _vel = z0.GetMultiDragDelta(true);  //finger dragging velocity vector
            }


            //-----------------------
            //zone 1

            if (z1.JustUniPressed())
            {
                Vector2 _vec = z1.GetUniStartPos(TouchCoordSys.SCREEN);//press position
            }

            if (z1.JustTapped())
            {
                Vector2 _vec = z1.GetTapPos();//tap position
            }


            //-----------------------
            //zone 2

            if (z2.JustUniPressed())
            {
                Vector2 _vec = z2.GetUniStartPos(TouchCoordSys.SCREEN);//press position
            }


            //-----------------------
            //zone 3

            if (z3.UniPressed())
            {
                float _t = z3.GetMultiTouchDuration();		//pressing duration in seconds
                Vector2 _pos = z3.GetMultiPos();	//zone pressed position
                Vector2 _delta = z3.GetMultiDragDelta();	//finger dragging vector
                Vector2 _vel = z3.GetMultiDragDelta(true);    //finger dragging velocity vector
            }

            if (z3.JustDoubleTapped())
            {
                Vector2 _vec = z3.GetTapPos();//tap position
            }

            //-----------------------
            //zone 4

            if (z4.JustUniPressed())
            {
                Vector2 _vec = z4.GetUniStartPos(TouchCoordSys.SCREEN);//press position
            }
        }
    }
}
