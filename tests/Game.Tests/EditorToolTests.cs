/*
 * Drives the engine directly rather than through Play scripts. EngineLoop.Reset starts each test,
 * and Frames steps time at a fixed 1/30 s. The first test builds the camera rig, a role on a
 * one-curve spline and a shoot UI. It checks that the role moves, then that a tap at the screen
 * centre kills it. The second test checks where a looping role's waits fall.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// The editor level tool runs only in the Unity editor, which no Player scene holds: the test builds
/// an editor level as the editor would (ExportLevelId, a role on a spline, OnValidate on its
/// EditorRoleControl) and plays it through the game's own code.
/// </summary>
public class EditorToolTests
{
	[Fact]
	public void AnEditorLevelRoleWalksItsSplineAndDiesWhenShot()
	{
		EngineLoop.Reset();
		EngineLoop.LogEnabled = false;
		GameObject rig = new GameObject("CameraControl");
		rig.AddComponent<CameraControl>();
		GameObject offset = Child(rig, "CameraOffset");
		Child(offset, "CameraMain").AddComponent<Camera>();
		GameObject shootCamera = Child(offset, "Camera");
		shootCamera.AddComponent<Camera>();
		Child(offset, "DummyMain");
		new GameObject("Level").AddComponent<ExportLevelId>();
		Bezier3DSpline spline = new GameObject("Path").AddComponent<Bezier3DSpline>();
		// With each control point on its end point, the cubic curve is a straight 4-unit line from
		// (0, 0, 5) to (4, 0, 5).
		spline.SetCurve(0, new Bezier3DCurve(new Vector3(0, 0, 5), new Vector3(0, 0, 5), new Vector3(4, 0, 5), new Vector3(4, 0, 5), 10));
		GameObject role = new GameObject("Role");
		TerrainRole terrainRole = role.AddComponent<TerrainRole>();
		terrainRole.roleData = new RoleData { pathType = RolePathType.hover, forward = true };
		terrainRole.spline = spline;
		GameObject body = Child(role, "body");
		body.layer = LayerMask.NameToLayer("PhysxRole");
		Animator animator = body.AddComponent<Animator>();
		body.AddComponent<Rigidbody>();
		body.AddComponent<BoxCollider>();
		EditorRoleControl control = role.AddComponent<EditorRoleControl>();
		// OnValidate is non-public, so reflection calls it the way the editor would.
		typeof(EditorRoleControl).GetMethod("OnValidate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, null);
		new GameObject("PhysxConfiguration").AddComponent<PhysxConfiguration>();
		Assert.True(PhysxConfiguration.Instance.InMapEditor);
		Assert.Equal(1, PhysxConfiguration.Instance.GetRoleCount());

		Vector3 start = role.transform.position;
		// 30 frames is one second of walking.
		Frames(30);
		Assert.NotEqual(start, role.transform.position);

		GameObject ui = new GameObject("ShootUI");
		foreach (string name in new[] { "Touch", "bg", "mask", "aim" })
			Child(ui, name).AddComponent<UnityEngine.UI.Image>();
		CameraDrag drag = ui.transform.GetChild(0).gameObject.AddComponent<CameraDrag>();
		Frames(1);
		// The camera is put at the role's x at y 0. Its ray from the screen centre then has nx =
		// 360 / 720 * 2 - 1 = 0 and ny = 640 / 1280 * 2 - 1 = 0, so it runs straight along +z to
		// the role at z 5.
		shootCamera.transform.position = new Vector3(role.transform.position.x, 0, 0);
		PointerEventData touch = new PointerEventData { position = new Vector2(360, 640) };
		drag.OnPointerDown(touch);
		Frames(1);
		drag.OnPointerUp(touch);
		// 60 frames give the death two seconds to complete; the role count dropping to 0 and the
		// disabled animator show it.
		Frames(60);
		Assert.Equal(0, PhysxConfiguration.Instance.GetRoleCount());
		Assert.False(animator.enabled);
	}

	[Fact]
	public void ALoopRoleWaitsOnlyAtTheEndOfEachLap()
	{
		EngineLoop.Reset();
		EngineLoop.LogEnabled = false;
		Bezier3DSpline spline = new GameObject("Path").AddComponent<Bezier3DSpline>();
		spline.SetCurve(0, new Bezier3DCurve(new Vector3(0, 0, 5), new Vector3(0, 0, 5), new Vector3(4, 0, 5), new Vector3(4, 0, 5), 10));
		GameObject role = new GameObject("Role");
		TerrainRole terrainRole = role.AddComponent<TerrainRole>();
		// Speed 4 over the 4-unit line gives the 1 s lap.
		terrainRole.roleData = new RoleData { pathType = RolePathType.loop, forward = true, moveSpeed = 4, waitTime = 0.5f };
		terrainRole.spline = spline;
		Child(role, "body").AddComponent<Animator>();
		EditorRoleControl control = role.AddComponent<EditorRoleControl>();
		typeof(EditorRoleControl).GetMethod("OnValidate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, null);
		// The first lap takes 1 s and its wait 0.5 s; the second lap then moves every frame.
		Frames(50);
		// 15 frames is 0.5 s, the length of one wait, so a wait inside the lap would leave some
		// frame unmoved.
		for (int i = 0; i < 15; i++)
		{
			Vector3 before = role.transform.position;
			Frames(1);
			Assert.NotEqual(before, role.transform.position);
		}
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// Passing false keeps the child's default local position, which puts it at the parent's
		// origin.
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			EngineLoop.Tick(1 / 30f);
	}
}
