/*
 * Serializable request data holding nullable plugin ids, an imsi string and a nullable
 * protocolVer.
 */
using System;


[Serializable]
public class RequestSmsSupport
{
	public int? pluginId {get; set;}

	public int? activePluginId {get; set;}

	public string imsi {get; set;}

	public int? protocolVer {get; set;}

}
