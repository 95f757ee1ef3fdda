/*
 * Adds a levelup event, map id, characters-received flag and Clear on top of the user data state.
 */
using System;
using Transport.Messages.Responses.Quest;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

public interface IUserData : IUserDataState {
	event Action<bool> LevelupEvent;
	int MapId { get; set; }
	bool AccountCharactersReceived { get; set; }
	void Clear();
}
