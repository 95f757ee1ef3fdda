/*
 * Called with the selected TabView.
 */
using UnityEngine;


public delegate void OnTabSelected(TabView tabView);
