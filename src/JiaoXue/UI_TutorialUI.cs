/*
 * Binds a package screen's children and entry transition to typed fields, reusing a button type
 * from AllGlobal alongside button types from its own namespace. CreateInstance builds it by
 * package and item name, and ConstructFromXML then binds children 2 to 8 and transition 0 by
 * position once the base class has built them. Dispose unregisters from NotificationCenter before
 * base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace JiaoXue
{
    public partial class UI_TutorialUI : GComponent
    {
        public const string URL = "ui://3msou9f0ns3d2";

        public GGraph m_mask;
        /// <summary>
        /// Declared with its namespace because this button type lives in AllGlobal.
        /// </summary>
        public AllGlobal.UI_Btn_miian_bottom m_btn_update;
        public GGraph m_pos_first_win;
        public GGraph m_pos_first_rpg;
        public UI_Btn_shouxia m_btn_hongbao;
        /// <summary>
        /// UI_Btn_tixian here resolves to this namespace's type, which differs in case from
        /// AllGlobal's UI_Btn_Tixian.
        /// </summary>
        public UI_Btn_tixian m_btn_tixian;
        public GGraph m_pos_hongbao_tixian;
        public Transition t_IN;

        public static UI_TutorialUI CreateInstance()
        {
            return (UI_TutorialUI)UIPackage.CreateObject("教学", "TutorialUI");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 and 1 have no fields; every cast below is direct, so the package's child
            // order and types must match.
            m_mask = (GGraph)GetChildAt(2);
            m_btn_update = (AllGlobal.UI_Btn_miian_bottom)GetChildAt(3);
            m_pos_first_win = (GGraph)GetChildAt(4);
            m_pos_first_rpg = (GGraph)GetChildAt(5);
            m_btn_hongbao = (UI_Btn_shouxia)GetChildAt(6);
            m_btn_tixian = (UI_Btn_tixian)GetChildAt(7);
            m_pos_hongbao_tixian = (GGraph)GetChildAt(8);
            // Transitions are indexed separately from children, so t_IN is the component's first
            // transition.
            t_IN = GetTransitionAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
