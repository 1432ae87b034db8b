/*
 * Client for the game server. Each public request method builds a request object, and a coroutine
 * posts it as JSON to an endpoint named after an InterfaceEnum value, then parses the reply into
 * the given response type. Requests run one at a time. The static currentRequestCallback acts as a
 * busy flag: every coroutine waits while it is set, and FireCallback clears it before calling back
 * and then runs the one callback queued by RequestQueue. Replay files pass through the same gate
 * as raw LZMA bytes on their own upload and download URLs. Server ids and uploaded record times
 * are stored in OnlineSettings, so UpdateAll sends only records that changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using fastJSON;
using UnityEngine;

/**
 * 联网控制器
 */
public class OnlineController : MonoBehaviour
{
	/// <summary>
	/// Each access reads GAME_SERVER_URL again, so the base URL is never cached; a request for
	/// InterfaceEnum.update goes to that base followed by "d2/update".
	/// </summary>
	private static String SERVER_PRE { get { return Environment.GetEnvironmentVariable ("GAME_SERVER_URL") + "d2/"; } }
	/// <summary>
	/// doUploadRecode fills the slots with match id, user id and file name, in that order.
	/// </summary>
	private static String POST_URL_RECODE { get { return Environment.GetEnvironmentVariable ("GAME_SERVER_URL") + "projects/replay?matchId={0}&userId={1}&fileName={2}"; } }
	/// <summary>
	/// doDownLoad fills the slots with the current match id and the replay name.
	/// </summary>
	private static String GET_URL_RECODE { get { return Environment.GetEnvironmentVariable ("GAME_SERVER_URL") + "replay/{0}/{1}"; } }
	private static JSONParameters jsonParam;

	/// <summary>
	/// Built on first use, then shared by request serialization and response parsing; fastJSON type
	/// extensions are off and null fields are left out of the JSON.
	/// </summary>
	private static JSONParameters JSONParam {
		get {
			if (null == jsonParam) {
				jsonParam = new JSONParameters ();
				jsonParam.UseExtensions = false;
				jsonParam.SerializeNullValues = false;
			}
			return jsonParam;
		}
	}

	/// <summary>
	/// Each member's name becomes the last path segment of the request URL, so renaming a member
	/// changes the endpoint it calls.
	/// </summary>
	private enum InterfaceEnum
	{
		user,
		userQuery,
		record,
		recordQuery,
		update,//更新全部
		match,
		matchNewUser,
		getAward,
		matchStart,
		matchFinish,
		matchRank,
		smsSupport
	}

	/// <summary>
	/// SUCCESS takes the value 0 because it follows RESULT_BLACK = -1. The negative values are
	/// compared with server status values (see OnlineSettings.IsBlackUser), and the positive values
	/// are failures reported to callbacks by this class.
	/// </summary>
	public enum Error
	{
		RESULT_ALREADY_AWARD = -6,//已领取
		RESULT_NO_MATCH = -5,//榜单上没有数据
		RESULT_MATCH_FINISHED = -4,//赛事已经结束
		RESULT_INVALID_MATCHID = -3,//错误的赛事ID
		RESULT_INVALID_USERID = -2,
		RESULT_BLACK = -1,
		SUCCESS,
		SERVER_ERROR = 1,
		NETWORK_ERROR = 2,
		COIN_LACK_ERROR = 3,
		RECODE_FILE_NO_EXIT = 4
	}

	/// <summary>
	/// Set in Awake and null until then.
	/// </summary>
	private static OnlineController instance = null;

	public static OnlineController Instance {
		get {
			return instance;
		}
	}

	/// <summary>
	/// Non-null while a request is in flight. It is the lock that makes every request in this class
	/// run after the previous one.
	/// </summary>
	private static Constant.VoidObjectDelegate currentRequestCallback = null;

	/// <summary>
	/// Holds at most one waiting callback; a later RequestQueue call made while busy replaces it.
	/// </summary>
	private static Constant.VoidVoidDelegate queueCallback = null;

	private String imei;

	private String imsi;

	private String mac;

	private String gsm;

	private int version;

	private String fileName;

	private String PLAYBACK_UPLOAD_FILE_NAME = "recode.z7";

	private String PLAYBACK_UPLOAD_FILE_HEAD = "recode";
	/**
	 * 唯一初始化
	 */
	public void Awake ()
	{
		// DontDestroyOnLoad keeps the object across scene loads, so coroutines started on it are
		// not stopped by a scene change.
		instance = this;
		DontDestroyOnLoad (this.gameObject);
	}

	/// <summary>
	/// Sends the profile only when something differs from what was last saved. Otherwise it reports
	/// SUCCESS at once with a null response, so callers must accept a null response on success.
	/// </summary>
	public void UpdateUserInfo (Constant.VoidObjectDelegate onRequestCallback)
	{
		RequestUserUpdate request = new RequestUserUpdate ();
		if (UserUpdateRequestHasChanged (request)) {
			// The internal handler runs first, so saved state is already updated when the caller's
			// callback sees it.
			StartCoroutine (RequestServerEnumerator<ResponseUserUpdate> (InterfaceEnum.user, request, delegate(object req, object res, int error) {
				OnUpdateUserInfoCallback (req, res);
				if (null != onRequestCallback) {
					onRequestCallback (req, res, error);
				}
			}));
		} else if (null != onRequestCallback) {
			onRequestCallback (request, null, (int)Error.SUCCESS);
		}
	}

	/// <summary>
	/// Loads the last saved values into the request, then applies every current value. |= is used
	/// rather than ||, so each Change call still runs after one has reported a change and the
	/// request is fully filled. Sign and channel fields are added only while the loaded request has
	/// no id.
	/// </summary>
	private bool UserUpdateRequestHasChanged (RequestUserUpdate request)
	{
		request.Load ();
		if (!request.id.HasValue) {
			request.sign = PlatformUtil.Instance.Sys_GetSign ();
			request.wmChannel = PlatformUtil.Instance.Pay_GetWMChannelID ();
			request.umengChannel = PlatformUtil.Instance.Pay_GetUMengChannelID ();
		}
		bool changed = request.ChangeName (GameSettings.HeroName);
		changed |= request.ChangeIcon (GameSettings.AvatarIndex);
		changed |= request.ChangeCoinCount (GameSettings.CountCoin);
		changed |= request.ChangeN2OCount (GameSettings.CountN2O);
		changed |= request.ChangeExamPassCount (ArchiveInfoManager.PassCount);
		changed |= request.ChangeIMEI (imei);
		changed |= request.ChangeIMSI (imsi);
		changed |= request.ChangeSkillPoint (ArchiveInfoManager.SkillPoint);
		changed |= request.ChangeStarCount (LevelInfoManager.StarCount);
		changed |= request.ChangeSMSPay (Payment.CurrencyPayedBySMS);
		changed |= request.ChangeThirdPay (Payment.CurrencyPayedBy3RD);
		changed |= request.ChangeCarIDs (CarInfoManager.GetUnlockCars ());
		changed |= request.ChangePaintIDs (PaintInfoManager.GetUnlockedPaints ());
		changed |= request.ChangeMac (mac);
		changed |= request.ChangeGsm (gsm);
		changed |= request.ChangeVersion (version);

		// Wealth is recomputed before the compare so that the value sent is current.
		WealthManager.UpdateWealth ();
		changed |= request.ChangeWealth (WealthManager.Wealth);

		return changed;
	}

	/// <summary>
	/// Any parsed reply stores its status, but only status 0 saves the changed values and the user
	/// id. A failed update therefore still differs next time and is sent again.
	/// </summary>
	public void OnUpdateUserInfoCallback (System.Object req, System.Object res)
	{
		RequestUserUpdate request = req as RequestUserUpdate;
		ResponseUserUpdate response = res as ResponseUserUpdate;
		if (null == request || null == response || null == response.status) {
			return;
		}
		OnlineSettings.SetIntProperty (OnlineSettings.KEY_USER_STATUS, response.status);
		if (response.status.Value == 0) {
			//只保存已提交的改变值
			request.Save ();
			OnlineSettings.SetIntProperty (OnlineSettings.KEY_USERID, response.userId);
		}
	}

	/// <summary>
	/// Bundles the user update with the records whose time differs from the last uploaded one, and
	/// sends nothing when neither has changed.
	/// </summary>
	public void UpdateAll ()
	{
		RequestUpdate request = new RequestUpdate ();
		request.user = new RequestUserUpdate ();
		bool changed = UserUpdateRequestHasChanged (request.user);
		//只提交成绩有变化的关卡
		List<EntityRecord> records = new List<EntityRecord> ();
		for (int i = 0; i < LevelInfoData.datas.Length; i++) {
			EntityRecord record = LevelInfoData.datas [i].GetRecord ();
			// A level with no time is skipped, and a time equal to the stored KEY_RECORD_TIME
			// value was already uploaded. Example: stored 5230 and current 5100 means the record
			// is sent.
			if (null != record.t && record.t != OnlineSettings.GetIntProperty (OnlineSettings.KEY_RECORD_TIME + record.levelId)) {
				record.uid = OnlineSettings.GetIntProperty (OnlineSettings.KEY_USERID);
				record.name = GameSettings.HeroName;
				record.icon = GameSettings.AvatarIndex;
				record.skill = ArchiveInfoManager.SkillPoint;
				records.Add (record);
			}
		}
		if (records.Count > 0) {
			request.records = records.ToArray ();
		}
		if (changed || null != request.records) {
			StartCoroutine (RequestServerEnumerator<ResponseUpdate> (InterfaceEnum.update, request, OnUpdateAllCallback));
		}
	}

	/// <summary>
	/// Response records are paired with request records by index, so the server must answer in
	/// request order with no more entries than were sent.
	/// </summary>
	public void OnUpdateAllCallback (System.Object req, System.Object res, int error)
	{
		RequestUpdate request = req as RequestUpdate;
		ResponseUpdate response = res as ResponseUpdate;
		if (error != (int)Error.SUCCESS || null == response || response.status != 0) {
			return;
		}
		OnUpdateUserInfoCallback (request.user, response.user);
		for (int i = 0; null != request.records && null != response.records && i < response.records.Length; i++) {
			if (null != response.records [i] && response.records [i].status == 0) {
				// Storing the uploaded time here is what stops UpdateAll from sending the same
				// record again.
				OnlineSettings.SetIntProperty (OnlineSettings.KEY_RACE_ID + request.records [i].levelId, response.records [i].raceId);
				OnlineSettings.SetIntProperty (OnlineSettings.KEY_RECORD_TIME + request.records [i].levelId, request.records [i].t);
			}
		}
	}

	public void ListUsers (System.Object request, Constant.VoidObjectDelegate onRequestCallback)
	{
		StartCoroutine (RequestServerEnumerator<ResponseUserQuery> (InterfaceEnum.userQuery, request, onRequestCallback));
	}

	public void UpdateRecord (System.Object request, Constant.VoidObjectDelegate onRequestCallback)
	{
		StartCoroutine (RequestServerEnumerator<ResponseRecordUpdate> (InterfaceEnum.record, request, onRequestCallback));
	}

	public void ListRecords (System.Object request, Constant.VoidObjectDelegate onRequestCallback)
	{
		StartCoroutine (RequestServerEnumerator<ResponseRecordQuery> (InterfaceEnum.recordQuery, request, onRequestCallback));
	}

	public void ListAwardRank (Constant.VoidObjectDelegate onRequestCallback)
	{
		// Sent with only the user id; matchId stays unset.
		StartCoroutine (RequestServerEnumerator<ResponseAwardRank> (InterfaceEnum.match, NewMatchRequest (false), onRequestCallback));
	}

	public void ListAwardRankUpdate (Constant.VoidObjectDelegate onRequestCallback)
	{
		RequestAwardRankUpdate request = new RequestAwardRankUpdate ();
		request.userUpdateReq = new RequestUserUpdate ();
		// Called only to fill the nested user request. Its changed result is ignored and the
		// request is always sent.
		UserUpdateRequestHasChanged (request.userUpdateReq);
		StartCoroutine (RequestServerEnumerator<ResponseAwardRankUpdate> (InterfaceEnum.matchNewUser, request, onRequestCallback));
	}

	public void UploadGetAwardInfo (Constant.VoidObjectDelegate onRequestCallback)
	{
		RequestUploadAwardRankRecode request = NewMatchRequest (true);
		request.userName = GameSettings.HeroName;
		request.realName = GameSettings.RealName;
		request.phoneNum = GameSettings.PhoneNumber;
		StartCoroutine (RequestServerEnumerator<ResponseQueryBase> (InterfaceEnum.getAward, request, onRequestCallback));
	}

	/**
	 * 赛事请求：用户ID，当前赛事ID
	 */
	private RequestUploadAwardRankRecode NewMatchRequest (bool withMatch)
	{
		RequestUploadAwardRankRecode request = new RequestUploadAwardRankRecode ();
		request.userId = OnlineSettings.GetIntProperty (OnlineSettings.KEY_USERID);
		// false leaves matchId null; true reads it from the current award-rank entity.
		if (withMatch) {
			request.matchId = AwardRankManager.CurrentEntity.matchId;
		}
		request.protocolVer = 1;
		return request;
	}

	/**
	 * 赛事开始
	 */
	public void GetMatchStartInfo (Constant.VoidObjectDelegate onRequestCallback)
	{
		StartCoroutine (RequestServerEnumerator<ResponseAIInfo> (InterfaceEnum.matchStart, NewMatchRequest (true), onRequestCallback));
	}
	/**
	 * 赛事上传
	 */
	public void UploadMatchRecode (Constant.VoidObjectDelegate onRequestCallback, int n2oCount, int crashCount, float recode)
	{
		RequestUploadAwardRankRecode request = NewMatchRequest (true);
		CarInfo car = CarInfoManager.GetCurrentCarInfo ();
		// The time is rounded to two decimals and sent as an int in hundredths; for example
		// 12.3456 becomes 12.35 and then 1235.
		request.matchTime = (int)Math.Round (Math.Round ((double)recode, 2) * 100);
		request.carId = car.GID;
		request.carLevel = car.CurrentMaxSpeedLevel;
		request.carPaint = car.GetCurrentSelectedPaint ().GID;
		request.n2oCount = n2oCount;
		request.crashCount = crashCount;
		request.userName = GameSettings.HeroName;
		StartCoroutine (RequestServerEnumerator<ResponseAwardRankRecode> (InterfaceEnum.matchFinish, request, onRequestCallback));
	}
	/**
	 * 暂无用到
	 */
	private IEnumerator doUpload ()
	{
		yield return new WaitForEndOfFrame ();
	}
	/**
	 * 上传
	 */
	public void UploadRecodeFile (Constant.VoidObjectDelegate onRequestCallback, String filename)
	{
		StartCoroutine (doUploadRecode (filename, onRequestCallback));
	}

	/**
	 * 压缩回放档案后上传
	 */
	private IEnumerator doUploadRecode (String filename, Constant.VoidObjectDelegate onRequestCallback)
	{
		// Waits for the shared lock like every other request before claiming it.
		while (HasUnfinishedRequest ()) {
			yield return null;
		}
		OnlineController.currentRequestCallback = onRequestCallback;
		// A missing file and a failed compression both report RECODE_FILE_NO_EXIT, with the file
		// name passed back in the request argument.
		if (!File.Exists (Playback.Filepath)) {
			FireCallback (filename, null, Error.RECODE_FILE_NO_EXIT);
			yield break;
		}
		byte[] data;
		try {
			// Compresses the playback file into UploadPath and posts those bytes as the body.
			CompressAndDecompress.CompressFileLZMA (Playback.Filepath, Playback.UploadPath);
			data = File.ReadAllBytes (Playback.UploadPath);
		} catch (Exception e) {
			Debug.Log ("compress recode fail : " + e.Message);
			FireCallback (filename, null, Error.RECODE_FILE_NO_EXIT);
			yield break;
		}
		String url = String.Format (POST_URL_RECODE, AwardRankManager.CurrentEntity.matchId.Value, OnlineSettings.GetIntProperty (OnlineSettings.KEY_USERID), filename);
		// Passing a body makes WWW send a POST.
		WWW www = new WWW (url, data);
		yield return www;
		if (www.error == null) {
			FireCallback (filename, null, Error.SUCCESS);
		} else {
			Debug.Log ("upload recode fail : " + www.error);
			FireCallback (filename, null, Error.NETWORK_ERROR);
		}
	}

	public void ListMatchRank (System.Object request, Constant.VoidObjectDelegate onRequestCallback)
	{
		StartCoroutine (RequestServerEnumerator<ResponseAwarkRankQuery> (InterfaceEnum.matchRank, request, onRequestCallback));
	}

	/// <summary>
	/// Writes the downloaded compressed bytes to UploadPath, replaces Playback.Filepath with their
	/// decompressed form, then deletes the compressed copy. Returns false only if the file cannot
	/// be created; exceptions from writing or decompressing propagate, and doDownLoad catches them.
	/// </summary>
	private bool WriteReplayFile (byte[] data, int length)
	{
		Stream outs = null;
		var info = new FileInfo (Playback.UploadPath);
		if (info.Exists) {
			info.Delete ();
		}
		outs = info.Create ();
		if (outs == null) {
			return false;
		} else {
			try {
				outs.Write (data, 0, length);
				outs.Flush ();
			} finally {
				outs.Close ();
			}
		}

		outs.Dispose ();

		info = new FileInfo (Playback.Filepath);
		if (info.Exists) {
			info.Delete ();
		}

		CompressAndDecompress.DecompressFileLZMA (Playback.UploadPath, Playback.Filepath);
		info = new FileInfo (Playback.UploadPath);
		if (info.Exists) {
			info.Delete ();
		}
		return true;
	}

	/// <summary>
	/// Downloads a replay in up to three attempts, three seconds apart, and counts an attempt only
	/// if the body length equals filesize. The callback fires once: after the first matching
	/// download, or on the third failure with SERVER_ERROR for a size mismatch or NETWORK_ERROR for
	/// a transport error.
	/// </summary>
	private IEnumerator doDownLoad (string name, int filesize, Constant.VoidObjectDelegate onRequestCallback)
	{
		while (HasUnfinishedRequest ()) {
			yield return null;
		}
		OnlineController.currentRequestCallback = onRequestCallback;
		int matchId = AwardRankManager.CurrentEntity.matchId.Value;
		String url = String.Format (GET_URL_RECODE, matchId, name);
		Debug.Log ("file url:" + url);
		for (int i = 0; i < 3; i++) {
			WWW www = new WWW (url);
			yield return www;
			if (www.error == null) {
				Debug.Log ("error1 : " + www.size + "         " + (i + 1));
				if (www.size == filesize) {
					bool written;
					try {
						written = WriteReplayFile (www.bytes, www.size);
					} catch (Exception e) {
						Debug.Log ("write replay fail : " + e.Message);
						written = false;
					}
					if (written) {
						FireCallback (null, null, Error.SUCCESS);
					} else {
						FireCallback (null, null, Error.SERVER_ERROR);
					}
					break;
				} else {
					// The failure is reported on the last attempt, but the three-second wait still
					// runs before the loop ends.
					if (i == 2) {
						FireCallback (null, null, Error.SERVER_ERROR);
					}
					yield return new WaitForSeconds (3);
					continue;
				}
			} else {
				if (i == 2) {
					FireCallback (null, null, Error.NETWORK_ERROR);
				}
				Debug.Log ("error0 : " + www.error + "         " + (i + 1));
				yield return new WaitForSeconds (3);
				continue;
			}
		}
	}

	public void GetReplayFile (string filename, int filesize, Constant.VoidObjectDelegate onRequestCallback)
	{
		StartCoroutine (doDownLoad (filename, filesize, onRequestCallback));
	}

	public void QuerySmsSupport (System.Object request, Constant.VoidObjectDelegate onRequestCallback)
	{
		StartCoroutine (RequestServerEnumerator<ResponseSmsSupport> (InterfaceEnum.smsSupport, request, onRequestCallback));
	}

	/// <summary>
	/// Generic worker behind most public methods. It waits for the lock, posts the JSON body and
	/// parses the reply as TypeResponse. A parse failure gives SERVER_ERROR and a transport error
	/// gives NETWORK_ERROR; both return the request with a null response.
	/// </summary>
	private IEnumerator RequestServerEnumerator <TypeResponse> (InterfaceEnum action, System.Object request, Constant.VoidObjectDelegate onRequestCallback)
	{
		while (HasUnfinishedRequest ()) {
			yield return null;
		}
		// A null callback leaves the lock open, so a following request may start before this one
		// ends.
		OnlineController.currentRequestCallback = onRequestCallback;
		string param = fastJSON.JSON.ToJSON (request, JSONParam);
		WWW www = new WWW (SERVER_PRE + action, RIA.ConvertString2Bytes (param));
		yield return www;
		if (www.error == null) {
			try {
				string str = RIA.ConvertBytes2String (www.bytes);
				TypeResponse response = fastJSON.JSON.ToObject<TypeResponse> (str, JSONParam);
				FireCallback (request, response, Error.SUCCESS);
			} catch (Exception e) {
				Debug.Log ("JSON.ToObject Exception:" + e.Message);
				FireCallback (request, null, Error.SERVER_ERROR);
			}
		} else {
			Debug.Log ("request User info fail : " + www.error);
			FireCallback (request, null, Error.NETWORK_ERROR);
		}
	}

	private bool HasUnfinishedRequest ()
	{
		return (null != currentRequestCallback);
	}

	/// <summary>
	/// Clears the lock before calling back, so the callback itself can start the next request. The
	/// queued callback runs afterwards and is used only once. Does nothing when no request holds
	/// the lock.
	/// </summary>
	private void FireCallback (System.Object request, System.Object response, Error errorCode)
	{
		if (null != currentRequestCallback) {
			Constant.VoidObjectDelegate callback = currentRequestCallback;
			currentRequestCallback = null;
			callback (request, response, (int)errorCode);
			if (null != queueCallback) {
				queueCallback ();
				queueCallback = null;
			}
		}
	}

	/// <summary>
	/// Runs onFinishCallback at once when idle, or after the current request's callback when busy.
	/// </summary>
	public void RequestQueue (Constant.VoidVoidDelegate onFinishCallback)
	{
		if (null != currentRequestCallback) {
			queueCallback = onFinishCallback;
		} else {
			onFinishCallback ();
		}
	}

	/// <summary>
	/// Maps an error code to a localized message by string id; SUCCESS and unknown codes share the
	/// default message.
	/// </summary>
	public string GetOnlineErrorMsg (int error)
	{
		switch (error) {
		case (int)Error.RESULT_ALREADY_AWARD:
			return i18n.GetString (196);
		case (int)Error.RESULT_NO_MATCH:
			return i18n.GetString (197);
		case (int)Error.RESULT_MATCH_FINISHED:
			return i18n.GetString (198);
		case (int)Error.RESULT_INVALID_MATCHID:
			return i18n.GetString (199);
		case (int)Error.RESULT_INVALID_USERID:
			return i18n.GetString (200);
		case (int)Error.RESULT_BLACK:
			return i18n.GetString (201);
		case (int)Error.SERVER_ERROR:
			return i18n.GetString (26);
		case (int)Error.NETWORK_ERROR:
			return i18n.GetString (25);
		case (int)Error.COIN_LACK_ERROR:
			return i18n.GetString (202);
		default:
			return i18n.GetString (203);
		}
	}

	/// <summary>
	/// Only server and network errors get their own titles.
	/// </summary>
	public string GetOnlineErrorTitle (int error)
	{
		switch (error) {
		case (int)Error.SERVER_ERROR:
			return i18n.GetString (24);
		case (int)Error.NETWORK_ERROR:
			return i18n.GetString (23);
		default:
			return i18n.GetString (42);
		}
	}

	//弹窗提示
	public void ShowErrorMessage (int error, GameObject parent, UIEventListener.VoidDelegate confirm = null, UIEventListener.VoidDelegate cancel = null)
	{
		string msg = "Retry?";
		string title = "Error";
		msg = Instance.GetOnlineErrorMsg (error);
		title = Instance.GetOnlineErrorTitle (error);
		// Only server and network errors can be retried. For other codes the confirm action is
		// dropped, and an alert is shown whose two buttons both run cancel.
		if (error != (int)Error.SERVER_ERROR && error != (int)Error.NETWORK_ERROR) {
			confirm = null;
		}
		if (null == confirm) {
			AbstractController myController = parent.gameObject.GetComponent<AbstractController> ();
			AbstractController dialogAbstractController = ComponentConstant.CreateAlert (null, myController,title, msg, cancel, cancel);
			UIPanel panel = dialogAbstractController.GetComponent<UIPanel> ();
			// Both branches put the popup at depth 3.
			panel.depth = 3;
		} else {
			//			显示提示弹窗，点击确定之后，弹窗消失
			DialogCommonController dialog = null;
			dialog = ComponentConstant.CreateDialog (null, parent, null, title, 
                                                    msg, confirm, cancel);
			dialog.SetDepth (3);
		}

	}
}
