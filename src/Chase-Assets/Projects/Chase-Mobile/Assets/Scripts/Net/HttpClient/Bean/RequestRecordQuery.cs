/*
 * Adds optional user, level and car filters to the inherited paging fields.
 */
using System;

/// <summary>关卡成绩排行查询请求</summary>
[Serializable]
public class RequestRecordQuery : RequestQueryBase
{
    public int? userId { get; set; }

    public int? levelId { get; set; }

    public int? carId { get; set; }
}
