using UnityEngine;

/// <summary>
/// Shows a string resource in the simple hint. The key is the provider's key prefix, then the id and
/// the subId where they are not 0: currency 2 reads "gui.static_hints.currency.2".
/// </summary>
public class SimpleTextHintProvider : IHintProvider
{
    private readonly string _text;

    public SimpleTextHintProvider(string text)
    {
        _text = text;
    }

    public void ShowHint(EHintType hintType, int id, int subId, Vector3 position)
    {
        string key = _text + (id != 0 ? "." + id : string.Empty) + (subId != 0 ? "." + subId : string.Empty);
        var hint = InstantiatePrefab(DependencyContainer.GetContainer().Resolve<HintPrefabsHolder>());
        hint.GetComponent<HintPositioner>().position = position;
        hint.GetComponent<SimpleHintDialog>().ShowDialog(new SimpleHintDialogParams(PrepareString(ResourceStrings.GetString(key))), ECanvasType.Hint);
    }

    protected virtual GameObject InstantiatePrefab(HintPrefabsHolder holder)
    {
        return Object.Instantiate(holder.SimpleHintPrefab);
    }

    protected virtual string PrepareString(string text)
    {
        return text;
    }
}
