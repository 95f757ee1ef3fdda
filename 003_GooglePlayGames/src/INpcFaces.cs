/*
 * Raises NpcSelectedEvent with the chosen NPC face wrapper.
 */
using System;
using Transport.Messages.Responses.Quest;

public interface INpcFaces {
	event Action<NpcFaceMessageWrapper> NpcSelectedEvent;
}
