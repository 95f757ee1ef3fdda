/*
 * Sends a map id plus a flag as the second int: forCash true becomes 1 and false becomes 0. The
 * one-argument constructor leaves forCash at its default of false, so it sends (mapId, 0).
 */
using System;
using Transport.Messages.Common.List;

public class ChangeMapRequest : BaseRequest {
    private readonly Int32 _mapId;
    private readonly Boolean forCash;

    public ChangeMapRequest(Int32 mapId) : base(CHANGE_MAP_REQUEST) {
        _mapId = mapId;
    }

    public ChangeMapRequest(Int32 mapId, Boolean forCash) : base(CHANGE_MAP_REQUEST) {
        _mapId = mapId;
        this.forCash = forCash;
    }

    public override object GenerateMessage() {
        return new TwoIntMessage(_mapId, forCash ? 1 : 0);
    }
}
