/*
 * Registers bindings into a UnityDI Container when Initialize runs.
 */
using UnityDI;


public interface IDependencyContainerInitializer
{
	void Initialize(Container container);
}
