/*
 * Called with the tab scroll button that was clicked.
 */
using UnityEngine;
using UnityEngine.Events;


public delegate void OnTabScrollButtonClick(TabScrollButton button);
