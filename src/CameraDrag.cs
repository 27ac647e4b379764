/*
 * Turns touches on a shooting area into aiming, firing and camera panning. UI pointer events drive
 * it: OnPointerDown starts a touch, OnDrag stores the latest delta for LateUpdate to apply to the
 * shoot camera, and OnPointerUp ends the touch. Between touch and scope, an aiming animation may
 * play, timed in Update by AnimUpdate. How a release fires depends on the current gun type: single
 * shot then waits for SingleShotRelease, semi-automatic fires once per release, and automatic
 * fires on a timer in Update. Notifications for battle start, next battle, level load, bullet
 * reload and bullet time set the flags that CanTouch checks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// The numeric values matter: GetGunType casts the configured integer type straight to this enum,
/// and GunShootData compares its integer type against Single_Shot.
/// </summary>
public enum GunType
{
    Single_Shot = 1,
    Semi_Automatic = 2,
    Automatic = 3
}

public class CameraDrag : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    Camera shootCamera;
    bool isOut = false;
    bool isOnTouch = false;
    bool isOnDrag = false;
    /// <summary>
    /// -22 marks that no pointer is being tracked; OnPointerUp puts it back after the tracked
    /// finger lifts.
    /// </summary>
    int pointId = -22;
    /// <summary>
    /// Holds only the newest drag delta; LateUpdate applies it and then zeroes it, so the camera
    /// moves only on frames that received a drag event.
    /// </summary>
    Vector2 tmpAxis = Vector2.zero;
    /// <summary>
    /// Every Image under the parent except this one; together they form the scope overlay and are
    /// shown or hidden as a group.
    /// </summary>
    List<Image> aims = new List<Image>();
    Image aimImg;
    Image aimBg;
    bool mapEditing;
    bool inBattle;
    bool inLevel = false;
    bool onAim = false;
    /// <summary>
    /// False from the moment a shot empties the gun until a reload, level-load or next-battle
    /// notification arrives; while false, CanTouch refuses new touches.
    /// </summary>
    bool addBulletFinish = true;

    void Start()
    {
        PhysxConfiguration.Instance.CameraTouch = this;

        Image selfImage = GetComponent<Image>();
        foreach (Image img in transform.parent.GetComponentsInChildren<Image>())
        {
            if (img != selfImage)
            {
                aims.Add(img);
                img.enabled = false;
                if (img.name == "mask")
                {
                    // Scales against a 720-pixel-wide layout, so on a 1080-pixel-wide screen the
                    // mask grows by 1080 / 720 = 1.5.
                    img.rectTransform.localScale = img.rectTransform.localScale * (Screen.width / 720f);
                }
                else if (img.name == "aim")
                {
                    aimImg = img;
                    img.rectTransform.localScale = img.rectTransform.localScale * (Screen.width / 720f);
                }
                else if (img.name == "bg")
                {
                    aimBg = img;
                }
            }
        }
        // This area's own image stays enabled so it can still receive the pointer events that
        // drive everything else.
        selfImage.enabled = true;

        mapEditing = PhysxConfiguration.Instance.InMapEditor;
        shootCamera = PhysxConfiguration.Instance.ShootCamera;

        if (mapEditing)
        {
            // Only the map editor sets its pan limits and rates here, using fixed bounds of -1000
            // to 1000 on both axes.
            CameraInitPos(-1000f, 1000f, -1000f, 1000f);
        }

        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            inBattle = true;
        }, "GAME_START");

        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            // Closes the scope before inLevel is cleared, then moves the camera back to the
            // position saved by CameraInitPos.
            OnAim(false);
            addBulletFinish = true;
            autoShooting = false;
            inLevel = false;
            inBattle = false;
            ResetCameraPos();
        }, "NEXT_BATTLE");

        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            inBattle = true;
            addBulletFinish = true;
        }, "LOAD_LEVEL_END");

        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            addBulletFinish = true;
        }, "RESET_BULLET_END");

        //开始子弹时间时把瞄准镜去掉了
        NotificationCenter.DefaultCenter().AddObserver(this, delegate (Notification notif)
        {
            // A true payload hides the scope images but leaves onAim unchanged, so a later
            // OnAim(false) still runs fully.
            if ((bool)notif.Object)
            {
                foreach (Image img in aims)
                {
                    img.enabled = false;
                }
            }
        }, "BULLET_TIME");
    }

    void LateUpdate()
    {
        // Applied in LateUpdate, after the frame's input events have written tmpAxis.
        if (isOnDrag && tmpAxis.sqrMagnitude > 0)
        {
            TranslateCamera(tmpAxis);
        }
        tmpAxis = Vector2.zero;
    }

    /// <summary>
    /// The map editor bypasses every check; otherwise a touch is allowed only in battle with
    /// bullets loaded, with no single shot pending, outside bullet time, and with ammunition left.
    /// </summary>
    bool CanTouch()
    {
        //是否是地图编辑模式
        if (mapEditing)
        {
            return true;
        }
        if (singlgShotWaiting)
        {
            return false;
        }
        if (!inBattle)
        {
            return false;
        }
        if (!addBulletFinish)
        {
            return false;
        }
        if (PhysxConfiguration.Instance.InBulletTime)
        {
            return false;
        }
        //枪的容量为0的话就不能点击
        if (GunManager.GetInstance().GetCapacity() == 0)
        {
            return false;
        }
        // Before the scope opens, a touch that lands on other UI is refused; once aiming, it is
        // accepted either way.
        if (!onAim && !Global.IsNotTouchUI())
        {
            return false;
        }
        if (!Global.IsGameState(GameState.Battle))
        {
            return false;
        }
        return true;
    }

    void OnAim(bool aim)
    {
        // Returns early when the state does not change, so repeated calls do not reset the gun
        // animation or post the notification again.
        if (onAim == aim)
        {
            return;
        }
        onAim = aim;
        if (onAim)
        {
            ChangeGun();
        }
        if (!mapEditing)
        {
            GunManager.GetInstance().ResetAnimPos();
        }

        PhysxConfiguration.Instance.SetCamera(aim);
        foreach (Image img in aims)
        {
            img.enabled = aim;
        }
        string notice = aim ? "CAMERA_AIMING_OPEN" : "CAMERA_AIMING_CLOSE";
        NotificationCenter.DefaultCenter().PostNotification(notice);
    }

    void ChangeGun()
    {
        //如果是地图编辑不进行枪改变
        if (mapEditing)
        {
            return;
        }
        //获取枪的静态数据，也就是配置表数据
        GunInfoPO info = GunManager.GetInstance().GetGunData().info;
        aimImg.sprite = Resources.Load("GameUI/Aiming/" + info.aimImg, typeof(Sprite)) as Sprite;
        // aimAlpha is on a 0–255 scale; a value of 128 gives a black background at about 0.5
        // opacity.
        aimBg.color = new Color(0, 0, 0, info.aimAlpha / 255f);
    }

    //给开枪区域添加事件监听，按下的时候，松开的时候触发
    //手指按下这个开枪区域 自动调用这个 OnPointerDown 方法，手指松开自动调用 OnPointerUp 方法。当然手指在这个区域滑动手指也会自动调用 OnDrag 
    public void OnPointerDown(PointerEventData eventData)
    {
        // Only the first finger is tracked; a second finger that goes down during a touch is
        // ignored until the first one lifts.
        if (CanTouch() && !isOnTouch)
        {
            tmpAxis = eventData.delta;
            isOut = false;
            isOnTouch = true;
            pointId = eventData.pointerId;
            onTouchAnim();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Drags are dropped during bullet time and while the aiming animation plays, so the camera
        // does not pan before the scope is open.
        if (PhysxConfiguration.Instance.InBulletTime || animTouching)
        {
            return;
        }
        if (!isOut && pointId == eventData.pointerId)
        {
            isOnTouch = true;
            isOnDrag = true;
            tmpAxis = new Vector2(eventData.delta.x, eventData.delta.y);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Only lifting the tracked finger ends the touch; other pointers are ignored.
        if (pointId == eventData.pointerId)
        {
            isOnDrag = false;
            isOnTouch = false;
            tmpAxis = Vector2.zero;
            pointId = -22;
            onReleaseAnim();
        }
    }

    float xRate;
    float yRate;
    float xLow;
    float xHigh;
    float yLow;
    float yHigh;
    Vector3 initPos;

    //地图编辑传近来四个值
    public void CameraInitPos(float xl, float xh, float yl, float yh)
    {
        // Saved so ResetCameraPos can return the camera here at the next battle.
        initPos = shootCamera.transform.localPosition;
        // Visible frustum height at the camera's distance from z = 0, which is 2·tan(fov/2)·|z|; a
        // 60° view at z = -10 gives about 11.55 units.
        float height = Mathf.Tan(shootCamera.fieldOfView * 0.5f * Mathf.Deg2Rad) * Mathf.Abs(shootCamera.transform.position.z) * 2;
        float width = height / shootCamera.aspect;
        // Converts screen pixels to world units and boosts the result, e.g. 11.55 / 1080 ≈ 0.0107,
        // times 3 ≈ 0.032 per pixel on x.
        xRate = (1.0f / Screen.width) * height;
        yRate = (1.0f / Screen.height) * width;
        xRate *= 3f;
        yRate *= 2f;

        xLow = xl;
        xHigh = xh;
        yLow = yl;
        yHigh = yh;
    }

    public void ResetCameraPos()
    {
        shootCamera.transform.localPosition = initPos;
    }

    //移动相机
    void TranslateCamera(Vector2 delta)
    {
        if (delta.sqrMagnitude == 0)
        {
            return;
        }
        // motility scales the motion further, so with the rate above and motility 10 a 5-pixel
        // drag moves 5 × 0.032 × 10 ≈ 1.6 units.
        delta.x *= xRate * motility;
        delta.y *= yRate * motility;

        Vector3 pos = shootCamera.transform.localPosition;
        // Each axis is clamped so the camera never leaves the limits passed to CameraInitPos.
        pos.x = Mathf.Clamp(pos.x + delta.x, xLow, xHigh);
        pos.y = Mathf.Clamp(pos.y + delta.y, yLow, yHigh);
        shootCamera.transform.localPosition = pos;
    }

    #region 射击动作（单发. 连发）
    float motility = 10f;
    /// <summary>
    /// Runs on every touch-down, so a change of gun between shots takes effect at the next touch.
    /// animTotalTime is clip length divided by speed; a 1-second clip at speed 2 lasts 0.5 seconds.
    /// </summary>
    void GetGunType()
    {
        if (mapEditing)
        {
            gunType = GunType.Single_Shot;
            motility = 1;
            return;
        }
        Gun gun = GunManager.GetInstance().GetCurrGun();
        GunData data = gun.data;
        gunType = (GunType)(data.info.type);
        firingRate = data.info.firingRate;
        motility = data.motility;

        animScale = data.info.animAimSpeed;
        animTotalTime = gun.aimingAnimClipTime / animScale;
    }

    /// <summary>
    /// Runs once the aiming animation completes, or at once when it is skipped.
    /// </summary>
    void onTouch()
    {
        switch (gunType)
        {
            case GunType.Single_Shot:
                OnAim(true);
                inLevel = true;
                break;
            case GunType.Semi_Automatic:
                // A semi-automatic's first touch only opens the scope; later touches while aiming
                // leave it open so each release fires.
                if (!onAim)
                {
                    OnAim(true);
                    inLevel = true;
                    return;
                }
                break;
            case GunType.Automatic:
                if (!onAim)
                {
                    OnAim(true);
                    inLevel = true;
                    autoShooting = true;
                    // The timer starts at zero, so the first automatic shot comes firingRate
                    // seconds after the scope opens.
                    localTime = 0f;
                }
                break;
        }
    }

    bool singlgShotWaiting;
    /// <summary>
    /// Ends the wait that a single shot starts when it fires, marks a reload as pending and closes
    /// the scope.
    /// </summary>
    public void SingleShotRelease()
    {
        singlgShotWaiting = false;
        addBulletFinish = false; //还没加载子弹
        OnAim(false);
    }

    GunType gunType;
    void onRelease()
    {
        // A release during bullet time fires nothing and does not clear the semi-automatic aim; it
        // still ends automatic fire, so the gun does not go on firing once bullet time is over.
        if (PhysxConfiguration.Instance.InBulletTime)
        {
            autoShooting = false;
            return;
        }
        switch (gunType)
        {
            case GunType.Single_Shot:
                // inLevel is set only once onTouch opens the scope, so a release before that fires
                // nothing.
                if (inLevel)
                {
                    singlgShotWaiting = true;
                    BulletManager.Instance.Fire();
                }
                break;
            case GunType.Semi_Automatic:
                // Capacity is read before firing, so 1 means this shot empties the gun; the scope
                // then closes and touches stay blocked until a reload notification.
                int capacity = GunManager.GetInstance().GetCapacity();
                if (capacity > 0)
                {
                    //发射子弹
                    BulletManager.Instance.Fire();
                }
                if (capacity == 1)
                {
                    addBulletFinish = false;
                    OnAim(false);
                }
                break;
            case GunType.Automatic:
                autoShooting = false;
                // Releasing an automatic stops the timer and closes the scope if this touch had
                // opened it.
                if (inLevel && onAim)
                {
                    OnAim(false);
                }
                break;
        }
    }

    float firingRate;
    bool autoShooting;
    float localTime;
    private void Update()
    {
        // The aiming animation keeps its timer running even during bullet time, which returns just
        // below.
        AnimUpdate();

        if (PhysxConfiguration.Instance.InBulletTime)
        {
            return;
        }
        if (autoShooting)
        {
            localTime += Time.deltaTime;
            // Shots come every firingRate seconds; at 0.1 and 60 frames per second, that is
            // roughly every sixth frame, and the last bullet stops the fire.
            if (localTime >= firingRate)
            {
                localTime = 0;
                int capacity = GunManager.GetInstance().GetCapacity();
                if (capacity > 0)
                {
                    BulletManager.Instance.Fire();
                }
                if (capacity == 1)
                {
                    addBulletFinish = false;
                    OnAim(false);
                    autoShooting = false;
                }
            }
        }
    }
    #endregion

    #region 播放枪动画
    bool animTouching; //点击动画区域中
    float animTotalTime = 1; //枪动画时间，单位秒
    float animScale = 0.5f; //动画播放速度
    float animLocalTime;
    void onTouchAnim()
    {
        GetGunType();
        if (mapEditing)
        {
            onTouch();
            return;
        }
        // Skips the animation when already aiming or when it would last under 0.1 seconds, going
        // straight to onTouch.
        if (onAim || animTotalTime < 0.1f)
        {
            onTouch();
            return;
        }
        GunManager.GetInstance().PlayAimingAni(animScale);
        animTouching = true;
        animLocalTime = 0;
    }

    void animSucceed()
    {
        animTouching = false;
        onTouch();
    }

    void AnimUpdate()
    {
        if (animTouching)
        {
            
            animLocalTime += Time.deltaTime;
            //动画播放完成
            if (animLocalTime > animTotalTime)
            {
                animSucceed();
            }
        }
    }

    void onReleaseAnim()
    {
        if (mapEditing)
        {
            onRelease();
            return;
        }
        // A release before the animation ends plays it backwards from the fraction reached, e.g.
        // 0.3 of 0.6 seconds starts at 0.5, and fires nothing.
        if (animTouching)
        {
            //还原枪的角度
            GunManager.GetInstance().RevertAimingAni(-animScale, animLocalTime / animTotalTime);
            animTouching = false;
        }
        else
        {
            onRelease();
        }
    }
    #endregion
}
