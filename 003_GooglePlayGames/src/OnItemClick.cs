/*
 * Click callback that receives the clicked item renderer.
 */
using UnityEngine;
using UnityEngine.UI;


public delegate void OnItemClick<T>(IItemRenderer<T> itemRenderer);
