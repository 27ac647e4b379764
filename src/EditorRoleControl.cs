/*
 * Moves a role along a Bezier3DSpline according to its RoleData. A loop path wraps around, hover
 * turns back at each end, and oneway jumps back to the start. OnValidate caches the TerrainRole's
 * roleData and spline, clamps startPos and snaps the role there. Update then advances movePos, an
 * offset from startPos, through UpdateMove and SetPos. SetPos reports reaching an end so that
 * UpdateMove can pause for roleData.waitTime.
 */
using UnityEngine;

public class EditorRoleControl : MonoBehaviour
{
    Transform role;
    Transform child;
    Animator _ani;

    RoleData roleData;
    Bezier3DSpline spline;

    float forwardPos = -1f;
    float waitTime = 0f;
    float movePos;

    bool move = false;

    void OnValidate()
    {
        role = transform;
        if (role != null)
        {
            child = transform.GetChild(0);
            _ani = child.GetComponent<Animator>();
            roleData = transform.GetComponent<TerrainRole>().roleData;
            spline = transform.GetComponent<TerrainRole>().spline;
        }

        if (spline != null && role != null)
        {
            // Example: on a path 37.6 long, startPos is kept between 0 and 37.
            if (roleData.startPos < 0)
            {
                roleData.startPos = 0;
            }
            if (roleData.startPos > Mathf.Floor(spline.totalLength))
            {
                roleData.startPos = Mathf.Floor(spline.totalLength);
            }

            ResetPos(roleData.startPos, role);
        }
    }

    void ResetPos(float pos, Transform role)
    {
        if (roleData.pathType == RolePathType.loop)
        {
            // Loop wraps, so pos 45 on a 40-long path becomes 5; the other path types only cap at
            // the length.
            pos = Mathf.Repeat(pos, spline.totalLength);
        }
        else if (roleData.pathType == RolePathType.hover)
        {
            pos = Mathf.Min(pos, spline.totalLength);
        }
        else if (roleData.pathType == RolePathType.oneway)
        {
            pos = Mathf.Min(pos, spline.totalLength);
        }
        else
        {
            pos = Mathf.Min(pos, spline.totalLength);
        }
        waitTime = 0f;
        role.position = spline.GetPoint(pos);
        role.rotation = spline.GetOrientation(pos);
    }

    void Start()
    {
        StartMove();
    }

    void Update()
    {
        if (spline != null && role != null && roleData != null && move)
        {
            UpdateMove();
        }
    }

    void UpdateMove()
    {
        if (waitTime <= 0)
        {
            // Example: moveSpeed 2 at 0.02 s per frame adds 0.04, or subtracts it when forward is
            // false.
            movePos += (roleData.forward ? roleData.moveSpeed : -roleData.moveSpeed) * Time.deltaTime;
            // A true result means an end or a full lap was reached; movement then pauses for
            // roleData.waitTime seconds.
            if (SetPos(movePos + roleData.startPos, role))
            {
                waitTime = roleData.waitTime;
            }
        }
        else
            waitTime -= Time.deltaTime;
    }

    bool SetPos(float pos, Transform role)
    {
        if (spline == null)
        {
            return false;
        }

        bool overPath = false;

        if (roleData.pathType == RolePathType.loop)
        {
            pos = Mathf.Repeat(pos, spline.totalLength);
            // Loop counts as complete once the offset covers one full path length; the offset then
            // starts its next lap.
            overPath = Mathf.Abs(movePos) >= spline.totalLength;
            if (overPath)
            {
                // % keeps the sign, so a backward loop keeps a negative offset.
                movePos %= spline.totalLength;
            }
        }
        else if (roleData.pathType == RolePathType.hover)
        {
            pos = Mathf.Min(pos, spline.totalLength);
            overPath = SetHoverForward(pos);
        }
        else if (roleData.pathType == RolePathType.oneway)
        {
            pos = Mathf.Min(pos, spline.totalLength);
            overPath = ResetOnewayPos(ref pos);
        }

        Vector3 nextPoint = spline.GetPoint(pos);
        // Keeps the current height and closes only 5% of the gap each frame, so the role trails
        // the spline point; a gap of 10 closes by 0.5 this frame.
        nextPoint = new Vector3(nextPoint.x, role.position.y, nextPoint.z);
        role.position = Vector3.Lerp(role.position, nextPoint, 0.05f);
        role.rotation = spline.GetOrientation(pos);
        // Backward travel turns the role to face the other way.
        if (!roleData.forward)
        {
            role.Rotate(new Vector3(0, 180, 0));
        }

        return overPath;
    }

    bool ResetOnewayPos(ref float pos)
    {
        // At one full length the offset resets and the role snaps back to startPos, where SetPos
        // then keeps it.
        if (Mathf.Abs(movePos) >= spline.totalLength)
        {
            movePos = 0f;
            pos = roleData.startPos;
            role.position = spline.GetPoint(pos);
            role.rotation = spline.GetOrientation(pos);
            return true;
        }

        return false;
    }


    bool SetHoverForward(float pos)
    {
        if (pos < 0f)
        {
            pos = 0f;
        }
        if (pos > spline.totalLength)
        {
            pos = spline.totalLength;
        }

        // forwardPos records the end where the last turn happened, so a role resting on that end
        // turns once rather than every frame. Its start value of -1 matches neither end.
        if (pos >= spline.totalLength || pos <= 0f)
        {
            if (forwardPos != pos)
            {
                forwardPos = pos;
                roleData.forward = !roleData.forward;

                return true;
            }
        }
        return false;
    }

    public void StartMove()
    {
        move = true;
        // Move types other than these three leave the animator as it is.
        if (roleData.moveType == RoleMoveType.walk)
        {
            if (_ani != null)
            {
                _ani.Play("walk");
            }
        }
        else if (roleData.moveType == RoleMoveType.run)
        {
            if (_ani != null)
            {
                _ani.Play("run");
            }
        }

        else if (roleData.moveType == RoleMoveType.downWalk)
        {
            if (_ani != null)
            {
                _ani.Play("down_walk");
            }
        }
    }

    void OnDestroy()
    {

    }

    public void StopMove()
    {
        // Only stops position updates; the current animation keeps playing.
        move = false;
    }
}
