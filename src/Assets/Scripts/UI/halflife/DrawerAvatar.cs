/*
 * A drawer for choosing an avatar and editing the player name. Start creates ten avatar items that
 * call OnUpdate, which redraws the name field and sprite from GameSettings and notifies delupdate.
 * OnSubmit saves a valid name and reports it, or restores the stored name. On destroy, an avatar
 * change made since Start is reported.
 */
using UnityEngine;

public class DrawerAvatar : AbstractWidget
{
	public GameObject container;
	public ImageButtonWidget btnClose;
	
	public UISprite avatar;
	public UIEventListener.VoidDelegate delupdate;
    public UIInput input;
    
    private int oldAvatar = 0;
	
	void Start() 
    {
		for(int i = 0; i < 10; i++) {
			ItemAvatarWidget.Create(container, i, new UIEventListener.VoidDelegate(OnUpdate));
		}	
		
		oldAvatar = GameSettings.AvatarIndex;
		OnUpdate(null);
	}
	
    public void OnSubmit()
    {
        string correctedString = NGUIText.StripSymbols(input.value);
        // Symbols are stripped first; an empty result, or a name InvalidNames rejects, puts the
        // stored name back in the field.
        if (string.IsNullOrEmpty(correctedString) == false && InvalidNames.isValidName(correctedString))
        {

            GameSettings.HeroName = correctedString;
            UMengConstant.CheckFirstPersonalNameChange(i18n.GetString(22));
            PlatformUtil.Instance.Push_SetUserName(GameSettings.HeroName);
            OnUpdate(null);
            if (delupdate != null)
            {
                delupdate(null);
            }
        }
        else
        {
            input.value = GameSettings.HeroName;
        }


    }
	
	public void OnUpdate(GameObject obj) {
        input.value = GameSettings.HeroName;
        avatar.spriteName = "Avatar_" + GameSettings.AvatarIndex;
		
		if (delupdate != null) {
			delupdate(null);
		}
	}
	
	private void OnDestroy()
	{
		if(GameSettings.AvatarIndex != oldAvatar)
			UMengConstant.CheckHeadChange(GameSettings.AvatarIndex);
	}
}
