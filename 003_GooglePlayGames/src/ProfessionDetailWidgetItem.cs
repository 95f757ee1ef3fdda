/*
 * Widget for one profession detail row that uses the row's level as its Id. A disabled row gets
 * both texts drawn in the caption's colour at alpha 100 of 255.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfessionDetailWidgetItem : MonoBehaviour, IWidget<ProfessionDetailViewDTOItem>
{
    [SerializeField]
    protected Text Caption;

    [SerializeField]
    protected Text Content;

    public void Initialize(ProfessionDetailViewDTOItem data)
    {
        Id = data.Level;

        Caption.text = data.Caption;
        Content.text = data.Description;
        if (data.Disable)
        {
            Color32 alpha = Caption.color;
            alpha.a = 100;
            Caption.color = alpha;
            Content.color = alpha;
        }
    }

    public int Id { get; private set; }
}
