/*
 * Caches the award-match list fetched from the server and tracks which match is selected for
 * paging. GetAwardRank stores one caller callback and sends one of two requests, depending on
 * whether a user id setting exists. Each reply handler stores the match list, sorts each entry's
 * award list and sets IsLoaded when the list is non-empty. It then turns a missing or non-zero
 * response status into the error code and invokes the stored callback. NextPage and PrewPage move
 * currentItem within the cached list, and GetFitFirstIndex picks a starting match from it.
 */
using UnityEngine;

public class AwardRankManager
{
    private ResponseAwardRank response;
    private ResponseUserUpdate user;
    private int currentItem = 0;//当前走的比赛
    /// <summary>
    /// Set by the latest GetAwardRank call and read by both reply handlers, so whichever reply
    /// arrives uses the callback stored last.
    /// </summary>
    private Constant.VoidObjectDelegate onRequestCallback;
    private static AwardRankManager instance;
    /// <summary>
    /// Only ever set to true here, and only when a non-empty list arrives; AwardRankController.Back
    /// resets it to false.
    /// </summary>
    public static bool IsLoaded { get; set; }
    public static AwardRankManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AwardRankManager();
            }
            return instance;
        }
    }
    public static EntityAwardRank CurrentEntity { get; set; }
    public static ResponseAIInfo CurrentAIInfo { get; set; }
    public int CurrentItem { get { return currentItem; } set { currentItem = value; } }

    protected void OnAwardRankCallback(object request, object response, int error)
    {
        // The 'as' cast gives null for a reply of any other type, which the checks below treat as
        // no data.
        this.response = response as ResponseAwardRank;
        if (this.response != null && this.response.matchList != null && this.response.matchList.Count!=0)
        {
            IsLoaded = true;
            for (int i = 0; i < this.response.matchList.Count; i++)
            {
                if(this.response.matchList[i]!=null)
                    this.response.matchList[i].SortAwardList();
            }
        }
        if (onRequestCallback != null)
        {
            if(error==0)
            {
                // The transport reported success, but a missing or non-zero status still counts as
                // failure: the status value becomes the error (e.g. status 5 gives error 5), or
                // SERVER_ERROR when there is no response or no status.
                if (this.response == null || this.response.status.HasValue == false || this.response.status.Value != 0)
                {
                    error = this.response != null && this.response.status.HasValue ? this.response.status.Value : (int)OnlineController.Error.SERVER_ERROR;
                }
            }
            onRequestCallback(request, response, error);
        }
    }
    protected void OnAwardRankUpdateCallback(object request, object response, int error)
    {
        // A null reply skips caching, so any previously stored list and user data stay in place.
        if (response != null)
        {
            this.response = ((ResponseAwardRankUpdate)response).matchQueryRsp;
            user = ((ResponseAwardRankUpdate)response).userUpdateRsp;
            // The combined reply also carries a user-info update, which is handed to
            // OnlineController together with the matching part of the request.
            OnlineController.Instance.OnUpdateUserInfoCallback(((RequestAwardRankUpdate)request).userUpdateReq, user);
            if (this.response != null && this.response.matchList != null && this.response.matchList.Count != 0)
            {
                IsLoaded = true;
                for (int i = 0; i < this.response.matchList.Count; i++)
                {
                    if (this.response.matchList[i] != null)
                        this.response.matchList[i].SortAwardList();
                }
            }
            if (onRequestCallback != null)
            {
                if (error == 0)
                {
                    if (((ResponseAwardRankUpdate)response).status.HasValue == false || ((ResponseAwardRankUpdate)response).status.Value!=0)
                    {
                        // The ?? falls back to SERVER_ERROR when the status is absent.
                        error = ((ResponseAwardRankUpdate)response).status ?? (int)OnlineController.Error.SERVER_ERROR;
                    }
                }
                onRequestCallback(request, response, error);
            }
        }
        else
        {
            if (onRequestCallback != null)
            {
                onRequestCallback(request, response, error);
            }
        }
    }
    public void GetAwardRank(Constant.VoidObjectDelegate onRequestCallback)
    {
        this.onRequestCallback = onRequestCallback;
        // With no stored user id, the combined request is used so the user info is refreshed along
        // with the match list.
        if(OnlineSettings.GetIntProperty("OL_USERID") == null)
        {
            OnlineController.Instance.ListAwardRankUpdate(OnAwardRankUpdateCallback);
        }
        else
        {
            OnlineController.Instance.ListAwardRank(OnAwardRankCallback);
        }
    }
    public int GetEntityAwardRankNum()
    {
        // Returns 0 until a reply has been stored.
        return response == null ? 0 : response.matchList.Count;
    }
    public EntityAwardRank GetEntityAwardRank(int index)
    {
        // Needs a stored response; an index outside the list gives null instead of throwing.
        return response.matchList != null && index >= 0 && response.matchList.Count > index ? response.matchList[index] : null;
    }
    public EntityAwardRank GetCurrentEntity()
    {
        return response.matchList != null && currentItem >= 0 && response.matchList.Count > currentItem ? response.matchList[currentItem] : null;
    }
    public void NextPage()
    {
        // Wraps to the first match only when there are more than 3 matches; otherwise it stays on
        // the last one. For example, 5 matches at index 4 go to 5, which is past the end, so the
        // index becomes 0; 3 matches at index 2 go to 3 and step back to 2.
        currentItem++;
        if (currentItem >= GetEntityAwardRankNum())
        {
            if(GetEntityAwardRankNum()>3)
                currentItem = 0;
            else
                currentItem--;
        }
    }
    public void PrewPage()
    {
        // Going back from index 0 resets to 0 when the list is empty, wraps to the last entry when
        // there are more than 3, and otherwise stays at 0.
        currentItem--;
        if (currentItem < 0)
        {
            if(GetEntityAwardRankNum()==0)
                currentItem = 0;
            else if (GetEntityAwardRankNum() > 3)
                currentItem = GetEntityAwardRankNum() - 1;
            else
                currentItem++;
        }
    }
    /// <summary>
    /// Picks, in this priority, the first state-3 match where the user has an award whose info has
    /// not been written yet, then the first state-1 match, then the first state-0 match. It falls
    /// back to 0 when none matches or no reply is cached.
    /// </summary>
    public int GetFitFirstIndex()
    {
        if (response != null)
        {
            for (int m = 0; m < response.matchList.Count; m++)
            {
                if (response.matchList[m].state == 3 && response.matchList[m].isUserHasAward() && response.matchList[m].GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo)==false)
                    return m;
            }

            for (int m = 0; m < response.matchList.Count; m++)
            {
                if (response.matchList[m].state == 1)
                    return m;
            }
            for (int m = 0; m < response.matchList.Count; m++)
            {
                if (response.matchList[m].state == 0)
                    return m;
            }
        }
        return 0;
    }
}
