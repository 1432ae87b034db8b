public class UpgradeInfoData
{
	/// <summary>
	/// 配置表中的配置的内容：每辆车 0-5 级
	/// </summary>
	public static readonly UpgradeInfo[][] datas = new UpgradeInfo[][]
	{
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 0, 200f, 6.0f, 6.6f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 1, 206f, 5.85f, 6.44f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 2, 212f, 5.7f, 6.27f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 3, 218f, 5.55f, 6.11f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 4, 224f, 5.4f, 5.94f, ShopInfoData.GOOD_URD_C45),
			new UpgradeInfo(CarInfoData.CAR_CAMARO, 5, 230f, 5.25f, 5.78f, ShopInfoData.GOOD_URD_C45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_TESLA, 0, 202f, 6.0f, 6.6f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_TESLA, 1, 208f, 5.85f, 6.44f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_TESLA, 2, 214f, 5.7f, 6.27f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_TESLA, 3, 220f, 5.55f, 6.11f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_TESLA, 4, 226f, 5.4f, 5.94f, ShopInfoData.GOOD_URD_C45),
			new UpgradeInfo(CarInfoData.CAR_TESLA, 5, 232f, 5.25f, 5.78f, ShopInfoData.GOOD_URD_C45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 0, 204f, 6.0f, 6.6f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 1, 210f, 5.85f, 6.44f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 2, 216f, 5.7f, 6.27f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 3, 222f, 5.55f, 6.11f, ShopInfoData.GOOD_URD_C13),
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 4, 228f, 5.4f, 5.94f, ShopInfoData.GOOD_URD_C45),
			new UpgradeInfo(CarInfoData.CAR_PSCH911, 5, 234f, 5.25f, 5.78f, ShopInfoData.GOOD_URD_C45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 0, 226f, 5.4f, 5.94f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 1, 232f, 5.25f, 5.78f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 2, 238f, 5.1f, 5.61f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 3, 244f, 4.95f, 5.45f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 4, 250f, 4.8f, 5.28f, ShopInfoData.GOOD_URD_B45),
			new UpgradeInfo(CarInfoData.CAR_AUDIR8, 5, 256f, 4.65f, 5.12f, ShopInfoData.GOOD_URD_B45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 0, 228f, 5.4f, 5.94f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 1, 234f, 5.25f, 5.78f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 2, 240f, 5.1f, 5.61f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 3, 246f, 4.95f, 5.45f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 4, 252f, 4.8f, 5.28f, ShopInfoData.GOOD_URD_B45),
			new UpgradeInfo(CarInfoData.CAR_ASTNV8, 5, 258f, 4.65f, 5.12f, ShopInfoData.GOOD_URD_B45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_MSRT, 0, 230f, 5.4f, 5.94f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_MSRT, 1, 236f, 5.25f, 5.78f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_MSRT, 2, 242f, 5.1f, 5.61f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_MSRT, 3, 248f, 4.95f, 5.45f, ShopInfoData.GOOD_URD_B13),
			new UpgradeInfo(CarInfoData.CAR_MSRT, 4, 254f, 4.8f, 5.28f, ShopInfoData.GOOD_URD_B45),
			new UpgradeInfo(CarInfoData.CAR_MSRT, 5, 260f, 4.65f, 5.12f, ShopInfoData.GOOD_URD_B45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 0, 252f, 4.8f, 5.28f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 1, 258f, 4.65f, 5.12f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 2, 264f, 4.5f, 4.95f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 3, 270f, 4.35f, 4.79f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 4, 276f, 4.2f, 4.62f, ShopInfoData.GOOD_URD_A45),
			new UpgradeInfo(CarInfoData.CAR_BENZSLS, 5, 282f, 4.05f, 4.46f, ShopInfoData.GOOD_URD_A45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 0, 254f, 4.8f, 5.28f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 1, 260f, 4.65f, 5.12f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 2, 266f, 4.5f, 4.95f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 3, 272f, 4.35f, 4.79f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 4, 278f, 4.2f, 4.62f, ShopInfoData.GOOD_URD_A45),
			new UpgradeInfo(CarInfoData.CAR_FERRARILA, 5, 284f, 4.05f, 4.46f, ShopInfoData.GOOD_URD_A45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 0, 256f, 4.8f, 5.28f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 1, 262f, 4.65f, 5.12f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 2, 268f, 4.5f, 4.95f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 3, 274f, 4.35f, 4.79f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 4, 280f, 4.2f, 4.62f, ShopInfoData.GOOD_URD_A45),
			new UpgradeInfo(CarInfoData.CAR_LAMBO750, 5, 286f, 4.05f, 4.46f, ShopInfoData.GOOD_URD_A45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 0, 258f, 4.8f, 5.28f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 1, 264f, 4.65f, 5.12f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 2, 270f, 4.5f, 4.95f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 3, 276f, 4.35f, 4.79f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 4, 282f, 4.2f, 4.62f, ShopInfoData.GOOD_URD_A45),
			new UpgradeInfo(CarInfoData.CAR_MCLARENP1, 5, 288f, 4.05f, 4.46f, ShopInfoData.GOOD_URD_A45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 0, 260f, 4.8f, 5.28f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 1, 266f, 4.65f, 5.12f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 2, 272f, 4.5f, 4.95f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 3, 278f, 4.35f, 4.79f, ShopInfoData.GOOD_URD_A13),
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 4, 284f, 4.2f, 4.62f, ShopInfoData.GOOD_URD_A45),
			new UpgradeInfo(CarInfoData.CAR_LAMBOVEN, 5, 290f, 4.05f, 4.46f, ShopInfoData.GOOD_URD_A45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 0, 282f, 4.2f, 4.62f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 1, 288f, 4.05f, 4.46f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 2, 294f, 3.9f, 4.29f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 3, 300f, 3.75f, 4.12f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 4, 306f, 3.6f, 3.96f, ShopInfoData.GOOD_URD_S45),
			new UpgradeInfo(CarInfoData.CAR_PAGANI, 5, 312f, 3.45f, 3.8f, ShopInfoData.GOOD_URD_S45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_KONEI, 0, 284f, 4.2f, 4.62f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_KONEI, 1, 290f, 4.05f, 4.46f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_KONEI, 2, 296f, 3.9f, 4.29f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_KONEI, 3, 302f, 3.75f, 4.12f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_KONEI, 4, 308f, 3.6f, 3.96f, ShopInfoData.GOOD_URD_S45),
			new UpgradeInfo(CarInfoData.CAR_KONEI, 5, 314f, 3.45f, 3.8f, ShopInfoData.GOOD_URD_S45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 0, 286f, 4.2f, 4.62f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 1, 292f, 4.05f, 4.46f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 2, 298f, 3.9f, 4.29f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 3, 304f, 3.75f, 4.12f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 4, 310f, 3.6f, 3.96f, ShopInfoData.GOOD_URD_S45),
			new UpgradeInfo(CarInfoData.CAR_BUGATTI, 5, 316f, 3.45f, 3.8f, ShopInfoData.GOOD_URD_S45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 0, 288f, 4.2f, 4.62f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 1, 294f, 4.05f, 4.46f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 2, 300f, 3.9f, 4.29f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 3, 306f, 3.75f, 4.12f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 4, 312f, 3.6f, 3.96f, ShopInfoData.GOOD_URD_S45),
			new UpgradeInfo(CarInfoData.CAR_LYKAN, 5, 318f, 3.45f, 3.8f, ShopInfoData.GOOD_URD_S45),
		},
		new UpgradeInfo[]
		{
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 0, 290f, 4.2f, 4.62f, ShopInfoData.GOOD_RUD_0),
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 1, 296f, 4.05f, 4.46f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 2, 302f, 3.9f, 4.29f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 3, 308f, 3.75f, 4.12f, ShopInfoData.GOOD_URD_S13),
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 4, 314f, 3.6f, 3.96f, ShopInfoData.GOOD_URD_S45),
			new UpgradeInfo(CarInfoData.CAR_SHELBY, 5, 320f, 3.45f, 3.8f, ShopInfoData.GOOD_URD_S45),
		},
	};
}
