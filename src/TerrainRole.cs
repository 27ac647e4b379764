/*
 * Scene component that pairs a role's RoleData with its Bezier3DSpline path.
 */
using UnityEngine;

public class TerrainRole : MonoBehaviour
{
    public RoleData roleData;
    public Bezier3DSpline spline;
}
