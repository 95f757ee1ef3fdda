/*
 * Countable tab item exposing a settable Quantity and an integer-carrying change event.
 */
using System;

public interface ITabContentCountableItem {
    event Action<int> OnQuantityChanged;
    int Quantity { get; set; }
}
