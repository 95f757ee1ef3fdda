/*
 * On Start, assigns connector sprites to the Links images according to the serialized topology, so
 * one component can draw either the class or the elite tree layout.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SkillTree : MonoBehaviour
{
    public InteractiveIcon[] Nodes;
    public Image[] Links;
    public Text FreeSkillsCaption;

    [SerializeField]
    protected ESkillTopology SkillTopology;

    public void Start()
    {
        // The class topology writes Links 0 to 6 and needs at least seven entries. The elite
        // topology writes 0, 1, 3 and 4, so it needs at least five, and Link 2 and any link after
        // 4 keep whatever sprite the scene gave them.
        switch (SkillTopology)
        {
            case ESkillTopology.ClassSkills:
                Links[0].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.Vertical);
                Links[1].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.BottomLeftTopRight);
                Links[2].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.Vertical);
                Links[3].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.TopLeftBottomRight);
                Links[4].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.Vertical);
                Links[5].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.Vertical);
                Links[6].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.Vertical);
                break;
            case ESkillTopology.EliteSkills:
                Links[0].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.BottomLeftTopRight);
                Links[1].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.TopLeftBottomRight);
                Links[3].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.BottomLeftTopRight);
                Links[4].sprite = AtlasUtils.GetSkillTreeGap(ESkillTreeGapType.TopLeftBottomRight);
                break;
            // Any other topology value makes Start throw ArgumentOutOfRangeException, so each
            // topology in use needs its own case here.
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
}
