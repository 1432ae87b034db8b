/*
 * Serializable request body that carries one user update request.
 */
using System;

/// <summary>新用户查询赛事列表请求：同时提交用户注册信息</summary>
[Serializable]
public class RequestAwardRankUpdate
{
    public RequestUserUpdate userUpdateReq { get; set; }
}
