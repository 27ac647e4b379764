/*
 * Keeps a red-packet icon list in step with RedPackManager's container count and remembers three
 * anchor objects where the next packet should land. RefreshHongbaoList fills those anchors, so it
 * must run before HongbaoUIPos reads them.
 */
using FairyGUI;
using ZhuJieMian;

public class HongbaoUIUtils
{
    private static GObject _point1;

    private static GObject _point2;

    private static GObject _point3;

    public static GObject HongbaoUIPos()
    {
        // The next slot is the count plus one, clamped to the max; slots 1 to 3 map to the anchors
        // and anything else gives null. Example: 3 held with max 3 gives slot 3, not 4.
        int slot = SingleBase<RedPackManager>.Instance().GetGameRedContainerCount() + 1;
        if (slot > SingleBase<RedPackManager>.Instance().GetGameRedMax())
        {
            slot = SingleBase<RedPackManager>.Instance().GetGameRedMax();
        }
        if (slot == 1)
        {
            return _point1;
        }
        if (slot == 2)
        {
            return _point2;
        }
        if (slot == 3)
        {
            return _point3;
        }
        return null;
    }

    private static UnityEngine.Vector3 m_pos = UnityEngine.Vector3.zero;

    public static void RefreshHongbaoList(UI_Com_hongbao_list com)
    {
        if (Global.IsShieldHBao)
        {
            return;
        }
        // Captured only once, the first time the component sits away from the origin.
        if (m_pos.sqrMagnitude == 0)
        {
            m_pos = com.position;
        }
        _point1 = com.m_point1;
        _point2 = com.m_point2;
        _point3 = com.m_point3;
        // The shown count is capped at the max, matching HongbaoUIPos.
        int count = UnityEngine.Mathf.Min(SingleBase<RedPackManager>.Instance().GetGameRedContainerCount(), SingleBase<RedPackManager>.Instance().GetGameRedMax());
        if (count > 0)
        {
            com.visible = true;
        }
        else
        {
            com.visible = false;
        }
        if (count > 0)
        {
            GList list = com.m_list;
            int numChildren = list.numChildren;
            // Trims from the end or appends icons until numChildren equals count; each new icon
            // opens a container when clicked.
            if (numChildren > count)
            {
                for (int i = numChildren - 1; i > count - 1; i--)
                {
                    list.RemoveChildAt(i, true);
                }
            }
            else
            {
                for (int i = numChildren; i < count; i++)
                {
                    var item = UI_Com_Img_Hongbao.CreateInstance();
                    list.AddChild(item);
                    item.onClick.Set(()=> { SingleBase<RedPackManager>.Instance().OpenRedContainer(); });
                }

            }
            // Example: 3 icons give 33 + 84 × 3 = 285.
            com.m_bg.height = 33 + 84 * count;
        }
    }
}
