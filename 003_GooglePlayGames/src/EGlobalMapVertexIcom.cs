/// <summary>
/// Icon kinds for vertices on the global map, in declared order.
/// </summary>
public enum EGlobalMapVertexIcom {
	Combat,
	Root,
	SavePotint,
	Lock,
	Road,
}
