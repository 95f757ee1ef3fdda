 

/// <summary>
/// Fight-entry view that raises announce-selected and announce-created events.
/// </summary>
public interface IEnterfightView {
	event AnnounceSelected AnnounceSelectedEvent;
	event AnnounceCreated AnnounceCreatedEvent;
}
