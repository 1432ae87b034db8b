/*
 * Paging request base: both fields are nullable ints, so either one can be left unset.
 */
using System;

/// <summary>分页查询请求基类，与 ResponseQueryBase 对应</summary>
[Serializable]
public class RequestQueryBase
{
    public int? pageOffset { get; set; }

    public int? pageSize { get; set; }
}
