/*
 * Serializable match-result record that extends RequestQueryBase. It holds nullable user, match
 * and car ids, the match time, car level and paint, n2o and crash counts, name and phone strings,
 * and protocolVer. Any int left unset stays null.
 */
using System;

[Serializable]
public class RequestUploadAwardRankRecode : RequestQueryBase
{
    public int? userId { get; set; }

    public int? matchId { get; set; }

    public int? matchTime { get; set; }

    public int? carId { get; set; }

    public int? carLevel { get; set; }

    public int? carPaint { get; set; }

    public int? n2oCount { get; set; }

    public int? crashCount { get; set; }

    public string userName { get; set; }

    public string realName { get; set; }

    public string phoneNum { get; set; }

    public int? protocolVer { get; set; }
}
