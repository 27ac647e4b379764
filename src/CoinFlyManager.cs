/*
 * Plays coin and red-packet fly effects. Pooled objects appear at a world position, burst outward,
 * then tween to the world point under a UI element and are destroyed. Init must find the
 * GoldCamera first, and every spawn method returns early without it. The public entry points set
 * the shared tPoint and boomRange, which the private SpawnGold then reads.
 */
using UnityEngine;
using System.Collections;
using FairyGUI;
using DG.Tweening;
using System.Collections.Generic;

public class CoinFlyManager : SingleBase<CoinFlyManager> {

	public Camera camera;
	public static int goldNum = 10;
	public static float boomRange = 10;
	public List<GameObject> golds = new List<GameObject>();

	GObject tPoint;
	public void Init()
	{
		// If several cameras share the name, the last one found wins.
		for(int i = 0; i < Camera.allCameras.Length; ++i)
		{
			if(Camera.allCameras [i].name == "GoldCamera")
			{
				camera = Camera.allCameras [i];
			}
		}
	}

	public void SpawnHbao(Vector3 pos)
	{
		if (Global.IsShieldHBao || camera == null)
			return;
		var qian = HongbaoUIUtils.HongbaoUIPos();
		if (qian == null)
			return;
		var hbao = SingleBase<GamePoolManager>.Instance().Spawn(Global.RES_ID_HBAO, 
			SingleBase<TerrainDataManager>.Instance().CurTerrainData().propRoot).gameObject;
		hbao.gameObject.SetActive(true);
		hbao.transform.position = pos;
		hbao.transform.forward = GunManager.Forward;
		hbao.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		Vector2 targetPoint = GRoot.inst.LocalToGlobal(qian.LocalToRoot(Vector2.zero, GRoot.inst));
		// FairyGUI global y counts down from the top while Unity screen y counts up from the
		// bottom, so it is flipped before ScreenToWorldPoint.
		targetPoint.y = Screen.height - targetPoint.y;
		Vector3 target = camera.ScreenToWorldPoint(targetPoint);
		var t = hbao.transform.DOMove(target, 0.5f).SetEase(Ease.OutFlash);
		hbao.transform.DOScale(1f, 0.2f).SetEase(Ease.OutFlash);
		t.OnComplete(()=>
			{
				GameObject.Destroy(hbao);
				SingleBase<RedPackManager>.Instance().FlyContainerEvent();
			}
		);
	}
		
	public void UISpawnGold(GObject point,int ratio=2,GObject targetPoint=null)
	{
		if(camera==null){
			return;
		}
		Vector2 posPoint = GRoot.inst.LocalToGlobal(point.LocalToRoot(Vector2.zero, GRoot.inst));
		posPoint.y = Screen.height - posPoint.y;
		Vector3 pos = camera.ScreenToWorldPoint(posPoint);
		Vector3 forward = camera.transform.forward;
		// A Vector2 converts with z 0, which is zero distance from the camera, so the start point
		// is pushed 10 units along the camera's forward.
		pos = new Vector3 (pos.x+forward.x*10, pos.y+forward.y*10, pos.z+forward.z*10);
		if(targetPoint!=null)
		{
			tPoint = targetPoint;
		}
		else
		{
			tPoint = FUIWindow_MainUIVO.point;	
		}
		// boomRange is static, so the UI burst radius (6) and the battle burst radius (10) overwrite
		// each other.
		boomRange = 6;
		SpawnGold(pos, ratio,2);


	}


	public void SpawnGold(Vector3 pos)
	{
		if(camera==null){
			return;
		}
		tPoint = FUIWindow_BattleUIVO.point;
		boomRange = 10;
		SpawnGold(pos,1,0);
	}

	void SpawnGold(Vector3 pos,int ratio,int depth)
	{
		// The battle burst draws at depth 0 and the UI burst at 2; CameraDepth sets the depth back
		// to 2 after 0.65 s.
		camera.depth = depth;
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CameraDepth());
		// Each burst keeps the target it was spawned for.
		GObject point = tPoint;
		// Battle bursts spawn 10 coins, and UI bursts with the default ratio of 2 spawn 20.
		for(int i = 0; i < goldNum*ratio; ++i)
		{
			var ngold = SingleBase<GamePoolManager>.Instance().Spawn(Global.RES_ID_COIN, 
				SingleBase<TerrainDataManager>.Instance().CurTerrainData().propRoot).gameObject;
			ngold.gameObject.SetActive(true);
			ngold.transform.position = pos;
			golds.Add(ngold);
			// Each coin heads for a random point in a cube of half-side boomRange around pos.
			var tempX = BXRandomUtil.Range(pos.x-boomRange, pos.x+boomRange);
			var tempY = BXRandomUtil.Range(pos.y-boomRange, pos.y+boomRange);
			var tempZ = BXRandomUtil.Range(pos.z-boomRange, pos.z+boomRange);
			var targetPoint = new Vector3(tempX, tempY, tempZ); 


			var spawnTime = BXRandomUtil.Range(0.5f, 0.8f);
			var randomRotate = BXRandomUtil.Range(10f, 20f);

			var t = ngold.transform.DOMove(targetPoint, spawnTime).SetEase(Ease.OutFlash);
			t.OnUpdate(()=>{ngold.transform.Rotate(new Vector3(0, randomRotate, 0));});
			t.OnComplete(()=>{GoldFly(ngold, point);});
		}
	}

	IEnumerator CameraDepth()
	{
		yield return new WaitForSeconds(0.65f);
		camera.depth = 2;
	}

	void GoldFly(GameObject ngold, GObject point)
	{
		var flyTime = BXRandomUtil.Range(0.2f, 0.4f);
		var randomRotate = BXRandomUtil.Range(10f, 20f);
		// The target's screen position is read only when the coin starts this second leg, so the
		// coin follows wherever the UI element is at that moment.
		Vector2 targetPoint = GRoot.inst.LocalToGlobal(point.LocalToRoot(Vector2.zero, GRoot.inst));
		targetPoint.y = Screen.height - targetPoint.y;
		Vector3 target = camera.ScreenToWorldPoint(targetPoint);
		var t = ngold.transform.DOMove(target, flyTime).SetEase(Ease.OutFlash);
		t.OnUpdate(()=>{ngold.transform.Rotate(new Vector3(0, randomRotate, 0));});
		// Once it arrives, the coin is destroyed and dropped from golds.
		t.OnComplete(()=>{GameObject.Destroy(ngold); golds.Remove(ngold);});
	}
}
