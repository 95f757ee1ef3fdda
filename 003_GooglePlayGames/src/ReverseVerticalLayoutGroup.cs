using UnityEngine.UI;

// Для некоторых списков выгодно добавлять элементы в начало списка, в то же время порядок расположения вывода странный.
// Например, в лекарнике так. Чтобы сохранить производительность (не перемещать каждый раз все элем.списка при добавлении
// нового) и красивый вывод, используется этот компонент 
internal class ReverseVerticalLayoutGroup : VerticalLayoutGroup
{
    /// <summary>
    /// The child list is reversed after the base pass, so children are laid out in reverse order
    /// without moving their transforms.
    /// </summary>
    public override void CalculateLayoutInputVertical()
    {
        base.CalculateLayoutInputVertical();
        // Reversing rectChildren changes only the layout order. The sibling order in the hierarchy
        // stays the same.
        rectChildren.Reverse();
    }
}
