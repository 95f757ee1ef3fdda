/*
 * Renderer that holds one data item and raises a click event carrying itself.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IItemRenderer<T> {
	T Data { get; set; }
	event OnItemClick<T> OnItemClickEvent;
}
