/*
 * Binds the generic widget manager to CounteredIconWithDescription widgets fed with
 * IconWithDescriptionData.
 */
using UnityEngine;

public class CounteredIconWithDescriptionWidgetManager : WidgetManager<CounteredIconWithDescription, IconWithDescriptionData>
{
}
