/*
 * Has the same signature as OnTabSelected and receives a TabView.
 */
using UnityEngine;


public delegate void OnTabViewSelect(TabView tabView);
