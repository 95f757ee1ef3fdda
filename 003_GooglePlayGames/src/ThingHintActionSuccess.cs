/*
 * Called with the server response after a thing action succeeds.
 */
using Transport.Messages.Responses.Things.Actions;

public delegate void ThingHintActionSuccess(ThingContextActionResponseMessage thingContextActionResponse);
