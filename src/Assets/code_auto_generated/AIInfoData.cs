/// <summary>
/// Holds every level's AI opponent roster as a static jagged array that is built once when the type
/// initializes. Each inner array is one level's field of three, five or seven drivers, ordered
/// chapters 1–3, then the twelve exam levels, then chapters 4–9. The first argument counts from 0
/// to 327 across the whole table, and the second is always 10001 plus that count, so a row inserted
/// mid-table means renumbering every later pair. In each seven-driver level the first two rows are
/// group 0, with nitro 2 and acceleration 11; every other row has nitro 1 and acceleration 12.
/// </summary>
public class AIInfoData
{
	/// <summary>
	/// 配置表中的配置的内容：每个关卡的AI车手，按发车位从后往前排列（RaceConfig倒序放入发车位）
	/// Id, GID, 关卡, 车手, AI等级, 车辆, 涂装, 分组(0强 1中 2弱), 补偿, 转向, 氮气数量, 节奏, 撞车, 阻挡, 不跟随, 极速, 加速
	/// </summary>
	public static readonly AIInfo[][] datas = new AIInfo[][]
	{
		new AIInfo[]
		{
			new AIInfo(0, 10001, LevelInfoData.LV_1_1, 0, 1, 0, 0, 1, 0, 10, 1, "Surpass", 0, 0, 0, 205, 12),
			new AIInfo(1, 10002, LevelInfoData.LV_1_1, 1, 1, 1, 8, 1, 0, 10, 1, "Lead", 0, 0, 0, 201, 12),
			new AIInfo(2, 10003, LevelInfoData.LV_1_1, 2, 1, 2, 16, 1, 0, 10, 1, "Stale", 0, 0, 0, 205, 12),
			new AIInfo(3, 10004, LevelInfoData.LV_1_1, 3, 1, 0, 3, 2, 0, 10, 1, "Surpass", 0, 0, 0, 196, 12),
			new AIInfo(4, 10005, LevelInfoData.LV_1_1, 4, 1, 1, 11, 2, 0, 10, 1, "Lead", 0, 0, 0, 200, 12),
		},
		new AIInfo[]
		{
			new AIInfo(5, 10006, LevelInfoData.LV_1_2, 1, 1, 0, 0, 1, 0, 10, 1, "Stale", 0, 0, 0, 205, 12),
			new AIInfo(6, 10007, LevelInfoData.LV_1_2, 2, 1, 1, 8, 2, 0, 10, 1, "Surpass", 0, 0, 0, 196, 12),
			new AIInfo(7, 10008, LevelInfoData.LV_1_2, 3, 1, 2, 16, 2, 0, 10, 1, "Lead", 0, 0, 0, 200, 12),
		},
		new AIInfo[]
		{
			new AIInfo(8, 10009, LevelInfoData.LV_1_3, 2, 1, 0, 0, 1, 0, 10, 1, "Surpass", 0, 0, 0, 205, 12),
			new AIInfo(9, 10010, LevelInfoData.LV_1_3, 3, 1, 1, 8, 1, 0, 10, 1, "Lead", 0, 0, 0, 201, 12),
			new AIInfo(10, 10011, LevelInfoData.LV_1_3, 4, 1, 2, 16, 1, 0, 10, 1, "Stale", 0, 0, 0, 205, 12),
			new AIInfo(11, 10012, LevelInfoData.LV_1_3, 5, 1, 0, 3, 2, 0, 10, 1, "Surpass", 0, 0, 0, 196, 12),
			new AIInfo(12, 10013, LevelInfoData.LV_1_3, 6, 1, 1, 11, 2, 0, 10, 1, "Lead", 0, 0, 0, 200, 12),
		},
		new AIInfo[]
		{
			new AIInfo(13, 10014, LevelInfoData.LV_1_4, 3, 1, 0, 0, 0, 0, 10, 2, "Lead", 0, 0, 0, 210, 11),
			new AIInfo(14, 10015, LevelInfoData.LV_1_4, 4, 1, 1, 8, 0, 0, 10, 2, "Stale", 0, 0, 0, 206, 11),
			new AIInfo(15, 10016, LevelInfoData.LV_1_4, 5, 1, 2, 16, 1, 0, 10, 1, "Surpass", 0, 0, 0, 205, 12),
			new AIInfo(16, 10017, LevelInfoData.LV_1_4, 6, 1, 0, 3, 1, 0, 10, 1, "Lead", 0, 0, 0, 201, 12),
			new AIInfo(17, 10018, LevelInfoData.LV_1_4, 7, 1, 1, 11, 1, 0, 10, 1, "Stale", 0, 0, 0, 205, 12),
			new AIInfo(18, 10019, LevelInfoData.LV_1_4, 8, 1, 2, 19, 2, 0, 10, 1, "Surpass", 0, 0, 0, 196, 12),
			new AIInfo(19, 10020, LevelInfoData.LV_1_4, 9, 1, 0, 6, 2, 0, 10, 1, "Lead", 0, 0, 0, 200, 12),
		},
		new AIInfo[]
		{
			new AIInfo(20, 10021, LevelInfoData.LV_1_5, 4, 1, 0, 0, 1, 0, 10, 1, "Stale", 0, 0, 0, 205, 12),
			new AIInfo(21, 10022, LevelInfoData.LV_1_5, 5, 1, 1, 8, 2, 0, 10, 1, "Surpass", 0, 0, 0, 196, 12),
			new AIInfo(22, 10023, LevelInfoData.LV_1_5, 6, 1, 2, 16, 2, 0, 10, 1, "Lead", 0, 0, 0, 200, 12),
		},
		new AIInfo[]
		{
			new AIInfo(23, 10024, LevelInfoData.LV_1_6, 5, 1, 0, 0, 1, 0, 10, 1, "Surpass", 0, 0, 0, 205, 12),
			new AIInfo(24, 10025, LevelInfoData.LV_1_6, 6, 1, 1, 8, 1, 0, 10, 1, "Lead", 0, 0, 0, 201, 12),
			new AIInfo(25, 10026, LevelInfoData.LV_1_6, 7, 1, 2, 16, 1, 0, 10, 1, "Stale", 0, 0, 0, 205, 12),
			new AIInfo(26, 10027, LevelInfoData.LV_1_6, 8, 1, 0, 3, 2, 0, 10, 1, "Surpass", 0, 0, 0, 196, 12),
			new AIInfo(27, 10028, LevelInfoData.LV_1_6, 9, 1, 1, 11, 2, 0, 10, 1, "Lead", 0, 0, 0, 200, 12),
		},
		new AIInfo[]
		{
			new AIInfo(28, 10029, LevelInfoData.LV_2_1, 6, 2, 3, 21, 1, 0, 10, 1, "Surpass", 0, 0, 0, 230, 12),
			new AIInfo(29, 10030, LevelInfoData.LV_2_1, 7, 2, 4, 29, 1, 0, 10, 1, "Lead", 0, 0, 0, 226, 12),
			new AIInfo(30, 10031, LevelInfoData.LV_2_1, 8, 2, 5, 37, 1, 0, 10, 1, "Stale", 0, 0, 0, 230, 12),
			new AIInfo(31, 10032, LevelInfoData.LV_2_1, 9, 2, 3, 24, 2, 0, 10, 1, "Surpass", 0, 0, 0, 221, 12),
			new AIInfo(32, 10033, LevelInfoData.LV_2_1, 10, 2, 4, 32, 2, 0, 10, 1, "Lead", 0, 0, 0, 225, 12),
		},
		new AIInfo[]
		{
			new AIInfo(33, 10034, LevelInfoData.LV_2_2, 7, 2, 3, 21, 1, 0, 10, 1, "Stale", 0, 0, 0, 230, 12),
			new AIInfo(34, 10035, LevelInfoData.LV_2_2, 8, 2, 4, 29, 2, 0, 10, 1, "Surpass", 0, 0, 0, 221, 12),
			new AIInfo(35, 10036, LevelInfoData.LV_2_2, 9, 2, 5, 37, 2, 0, 10, 1, "Lead", 0, 0, 0, 225, 12),
		},
		new AIInfo[]
		{
			new AIInfo(36, 10037, LevelInfoData.LV_2_3, 8, 2, 3, 21, 0, 0, 10, 2, "Lead", 0, 0, 0, 235, 11),
			new AIInfo(37, 10038, LevelInfoData.LV_2_3, 9, 2, 4, 29, 0, 0, 10, 2, "Stale", 0, 0, 0, 231, 11),
			new AIInfo(38, 10039, LevelInfoData.LV_2_3, 10, 2, 5, 37, 1, 0, 10, 1, "Surpass", 0, 0, 0, 230, 12),
			new AIInfo(39, 10040, LevelInfoData.LV_2_3, 11, 2, 3, 24, 1, 0, 10, 1, "Lead", 0, 0, 0, 226, 12),
			new AIInfo(40, 10041, LevelInfoData.LV_2_3, 12, 2, 4, 32, 1, 0, 10, 1, "Stale", 0, 0, 0, 230, 12),
			new AIInfo(41, 10042, LevelInfoData.LV_2_3, 13, 2, 5, 40, 2, 0, 10, 1, "Surpass", 0, 0, 0, 221, 12),
			new AIInfo(42, 10043, LevelInfoData.LV_2_3, 14, 2, 3, 27, 2, 0, 10, 1, "Lead", 0, 0, 0, 225, 12),
		},
		new AIInfo[]
		{
			new AIInfo(43, 10044, LevelInfoData.LV_2_4, 9, 2, 3, 21, 1, 0, 10, 1, "Surpass", 0, 0, 0, 230, 12),
			new AIInfo(44, 10045, LevelInfoData.LV_2_4, 10, 2, 4, 29, 1, 0, 10, 1, "Lead", 0, 0, 0, 226, 12),
			new AIInfo(45, 10046, LevelInfoData.LV_2_4, 11, 2, 5, 37, 1, 0, 10, 1, "Stale", 0, 0, 0, 230, 12),
			new AIInfo(46, 10047, LevelInfoData.LV_2_4, 12, 2, 3, 24, 2, 0, 10, 1, "Surpass", 0, 0, 0, 221, 12),
			new AIInfo(47, 10048, LevelInfoData.LV_2_4, 13, 2, 4, 32, 2, 0, 10, 1, "Lead", 0, 0, 0, 225, 12),
		},
		new AIInfo[]
		{
			new AIInfo(48, 10049, LevelInfoData.LV_2_5, 10, 2, 3, 21, 1, 0, 10, 1, "Stale", 0, 0, 0, 230, 12),
			new AIInfo(49, 10050, LevelInfoData.LV_2_5, 11, 2, 4, 29, 2, 0, 10, 1, "Surpass", 0, 0, 0, 221, 12),
			new AIInfo(50, 10051, LevelInfoData.LV_2_5, 12, 2, 5, 37, 2, 0, 10, 1, "Lead", 0, 0, 0, 225, 12),
		},
		new AIInfo[]
		{
			new AIInfo(51, 10052, LevelInfoData.LV_2_6, 11, 2, 3, 21, 0, 0, 10, 2, "Lead", 0, 0, 0, 235, 11),
			new AIInfo(52, 10053, LevelInfoData.LV_2_6, 12, 2, 4, 29, 0, 0, 10, 2, "Stale", 0, 0, 0, 231, 11),
			new AIInfo(53, 10054, LevelInfoData.LV_2_6, 13, 2, 5, 37, 1, 0, 10, 1, "Surpass", 0, 0, 0, 230, 12),
			new AIInfo(54, 10055, LevelInfoData.LV_2_6, 14, 2, 3, 24, 1, 0, 10, 1, "Lead", 0, 0, 0, 226, 12),
			new AIInfo(55, 10056, LevelInfoData.LV_2_6, 15, 2, 4, 32, 1, 0, 10, 1, "Stale", 0, 0, 0, 230, 12),
			new AIInfo(56, 10057, LevelInfoData.LV_2_6, 0, 2, 5, 40, 2, 0, 10, 1, "Surpass", 0, 0, 0, 221, 12),
			new AIInfo(57, 10058, LevelInfoData.LV_2_6, 1, 2, 3, 27, 2, 0, 10, 1, "Lead", 0, 0, 0, 225, 12),
		},
		new AIInfo[]
		{
			new AIInfo(58, 10059, LevelInfoData.LV_3_1, 12, 3, 6, 42, 1, 0, 10, 1, "Surpass", 0, 0, 0, 255, 12),
			new AIInfo(59, 10060, LevelInfoData.LV_3_1, 13, 3, 7, 50, 1, 0, 10, 1, "Lead", 0, 0, 0, 251, 12),
			new AIInfo(60, 10061, LevelInfoData.LV_3_1, 14, 3, 8, 58, 1, 0, 10, 1, "Stale", 0, 0, 0, 255, 12),
			new AIInfo(61, 10062, LevelInfoData.LV_3_1, 15, 3, 6, 45, 2, 0, 10, 1, "Surpass", 0, 0, 0, 246, 12),
			new AIInfo(62, 10063, LevelInfoData.LV_3_1, 0, 3, 7, 53, 2, 0, 10, 1, "Lead", 0, 0, 0, 250, 12),
		},
		new AIInfo[]
		{
			new AIInfo(63, 10064, LevelInfoData.LV_3_2, 13, 3, 6, 42, 1, 0, 10, 1, "Stale", 0, 0, 0, 255, 12),
			new AIInfo(64, 10065, LevelInfoData.LV_3_2, 14, 3, 7, 50, 2, 0, 10, 1, "Surpass", 0, 0, 0, 246, 12),
			new AIInfo(65, 10066, LevelInfoData.LV_3_2, 15, 3, 8, 58, 2, 0, 10, 1, "Lead", 0, 0, 0, 250, 12),
		},
		new AIInfo[]
		{
			new AIInfo(66, 10067, LevelInfoData.LV_3_3, 14, 3, 6, 42, 0, 0, 10, 2, "Lead", 0, 0, 0, 260, 11),
			new AIInfo(67, 10068, LevelInfoData.LV_3_3, 15, 3, 7, 50, 0, 0, 10, 2, "Stale", 0, 0, 0, 256, 11),
			new AIInfo(68, 10069, LevelInfoData.LV_3_3, 0, 3, 8, 58, 1, 0, 10, 1, "Surpass", 0, 0, 0, 255, 12),
			new AIInfo(69, 10070, LevelInfoData.LV_3_3, 1, 3, 6, 45, 1, 0, 10, 1, "Lead", 0, 0, 0, 251, 12),
			new AIInfo(70, 10071, LevelInfoData.LV_3_3, 2, 3, 7, 53, 1, 0, 10, 1, "Stale", 0, 0, 0, 255, 12),
			new AIInfo(71, 10072, LevelInfoData.LV_3_3, 3, 3, 8, 61, 2, 0, 10, 1, "Surpass", 0, 0, 0, 246, 12),
			new AIInfo(72, 10073, LevelInfoData.LV_3_3, 4, 3, 6, 48, 2, 0, 10, 1, "Lead", 0, 0, 0, 250, 12),
		},
		new AIInfo[]
		{
			new AIInfo(73, 10074, LevelInfoData.LV_3_4, 15, 3, 6, 42, 1, 0, 10, 1, "Surpass", 0, 0, 0, 255, 12),
			new AIInfo(74, 10075, LevelInfoData.LV_3_4, 0, 3, 7, 50, 1, 0, 10, 1, "Lead", 0, 0, 0, 251, 12),
			new AIInfo(75, 10076, LevelInfoData.LV_3_4, 1, 3, 8, 58, 1, 0, 10, 1, "Stale", 0, 0, 0, 255, 12),
			new AIInfo(76, 10077, LevelInfoData.LV_3_4, 2, 3, 6, 45, 2, 0, 10, 1, "Surpass", 0, 0, 0, 246, 12),
			new AIInfo(77, 10078, LevelInfoData.LV_3_4, 3, 3, 7, 53, 2, 0, 10, 1, "Lead", 0, 0, 0, 250, 12),
		},
		new AIInfo[]
		{
			new AIInfo(78, 10079, LevelInfoData.LV_3_5, 0, 3, 6, 42, 1, 0, 10, 1, "Stale", 0, 0, 0, 255, 12),
			new AIInfo(79, 10080, LevelInfoData.LV_3_5, 1, 3, 7, 50, 2, 0, 10, 1, "Surpass", 0, 0, 0, 246, 12),
			new AIInfo(80, 10081, LevelInfoData.LV_3_5, 2, 3, 8, 58, 2, 0, 10, 1, "Lead", 0, 0, 0, 250, 12),
		},
		new AIInfo[]
		{
			new AIInfo(81, 10082, LevelInfoData.LV_3_6, 1, 3, 6, 42, 0, 0, 10, 2, "Lead", 0, 0, 0, 260, 11),
			new AIInfo(82, 10083, LevelInfoData.LV_3_6, 2, 3, 7, 50, 0, 0, 10, 2, "Stale", 0, 0, 0, 256, 11),
			new AIInfo(83, 10084, LevelInfoData.LV_3_6, 3, 3, 8, 58, 1, 0, 10, 1, "Surpass", 0, 0, 0, 255, 12),
			new AIInfo(84, 10085, LevelInfoData.LV_3_6, 4, 3, 6, 45, 1, 0, 10, 1, "Lead", 0, 0, 0, 251, 12),
			new AIInfo(85, 10086, LevelInfoData.LV_3_6, 5, 3, 7, 53, 1, 0, 10, 1, "Stale", 0, 0, 0, 255, 12),
			new AIInfo(86, 10087, LevelInfoData.LV_3_6, 6, 3, 8, 61, 2, 0, 10, 1, "Surpass", 0, 0, 0, 246, 12),
			new AIInfo(87, 10088, LevelInfoData.LV_3_6, 7, 3, 6, 48, 2, 0, 10, 1, "Lead", 0, 0, 0, 250, 12),
		},
		new AIInfo[]
		{
			new AIInfo(88, 10089, LevelInfoData.LV_EXAM_1, 2, 4, 10, 70, 1, 0, 10, 1, "Surpass", 0, 0, 0, 250, 12),
			new AIInfo(89, 10090, LevelInfoData.LV_EXAM_1, 3, 4, 11, 78, 1, 0, 10, 1, "Lead", 0, 0, 0, 246, 12),
			new AIInfo(90, 10091, LevelInfoData.LV_EXAM_1, 4, 4, 12, 86, 1, 0, 10, 1, "Stale", 0, 0, 0, 250, 12),
			new AIInfo(91, 10092, LevelInfoData.LV_EXAM_1, 5, 4, 10, 73, 2, 0, 10, 1, "Surpass", 0, 0, 0, 241, 12),
			new AIInfo(92, 10093, LevelInfoData.LV_EXAM_1, 6, 4, 11, 81, 2, 0, 10, 1, "Lead", 0, 0, 0, 245, 12),
		},
		new AIInfo[]
		{
			new AIInfo(93, 10094, LevelInfoData.LV_EXAM_2, 3, 4, 11, 77, 1, 0, 10, 1, "Surpass", 0, 0, 0, 255, 12),
			new AIInfo(94, 10095, LevelInfoData.LV_EXAM_2, 4, 4, 12, 85, 1, 0, 10, 1, "Lead", 0, 0, 0, 251, 12),
			new AIInfo(95, 10096, LevelInfoData.LV_EXAM_2, 5, 4, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 255, 12),
			new AIInfo(96, 10097, LevelInfoData.LV_EXAM_2, 6, 4, 11, 80, 2, 0, 10, 1, "Surpass", 0, 0, 0, 246, 12),
			new AIInfo(97, 10098, LevelInfoData.LV_EXAM_2, 7, 4, 12, 88, 2, 0, 10, 1, "Lead", 0, 0, 0, 250, 12),
		},
		new AIInfo[]
		{
			new AIInfo(98, 10099, LevelInfoData.LV_EXAM_3, 4, 4, 12, 84, 1, 0, 10, 1, "Surpass", 0, 0, 0, 260, 12),
			new AIInfo(99, 10100, LevelInfoData.LV_EXAM_3, 5, 4, 13, 92, 1, 0, 10, 1, "Lead", 0, 0, 0, 256, 12),
			new AIInfo(100, 10101, LevelInfoData.LV_EXAM_3, 6, 4, 14, 100, 1, 0, 10, 1, "Stale", 0, 0, 0, 260, 12),
			new AIInfo(101, 10102, LevelInfoData.LV_EXAM_3, 7, 4, 12, 87, 2, 0, 10, 1, "Surpass", 0, 0, 0, 251, 12),
			new AIInfo(102, 10103, LevelInfoData.LV_EXAM_3, 8, 4, 13, 95, 2, 0, 10, 1, "Lead", 0, 0, 0, 255, 12),
		},
		new AIInfo[]
		{
			new AIInfo(103, 10104, LevelInfoData.LV_EXAM_4, 5, 4, 13, 91, 1, 0, 10, 1, "Surpass", 0, 0, 0, 265, 12),
			new AIInfo(104, 10105, LevelInfoData.LV_EXAM_4, 6, 4, 14, 99, 1, 0, 10, 1, "Lead", 0, 0, 0, 261, 12),
			new AIInfo(105, 10106, LevelInfoData.LV_EXAM_4, 7, 4, 15, 107, 1, 0, 10, 1, "Stale", 0, 0, 0, 265, 12),
			new AIInfo(106, 10107, LevelInfoData.LV_EXAM_4, 8, 4, 13, 94, 2, 0, 10, 1, "Surpass", 0, 0, 0, 256, 12),
			new AIInfo(107, 10108, LevelInfoData.LV_EXAM_4, 9, 4, 14, 102, 2, 0, 10, 1, "Lead", 0, 0, 0, 260, 12),
		},
		new AIInfo[]
		{
			new AIInfo(108, 10109, LevelInfoData.LV_EXAM_5, 6, 4, 14, 98, 1, 0, 10, 1, "Surpass", 0, 0, 0, 270, 12),
			new AIInfo(109, 10110, LevelInfoData.LV_EXAM_5, 7, 4, 15, 106, 1, 0, 10, 1, "Lead", 0, 0, 0, 266, 12),
			new AIInfo(110, 10111, LevelInfoData.LV_EXAM_5, 8, 4, 9, 65, 1, 0, 10, 1, "Stale", 0, 0, 0, 270, 12),
			new AIInfo(111, 10112, LevelInfoData.LV_EXAM_5, 9, 4, 14, 101, 2, 0, 10, 1, "Surpass", 0, 0, 0, 261, 12),
			new AIInfo(112, 10113, LevelInfoData.LV_EXAM_5, 10, 4, 15, 109, 2, 0, 10, 1, "Lead", 0, 0, 0, 265, 12),
		},
		new AIInfo[]
		{
			new AIInfo(113, 10114, LevelInfoData.LV_EXAM_6, 7, 4, 15, 105, 1, 0, 10, 1, "Surpass", 0, 0, 0, 275, 12),
			new AIInfo(114, 10115, LevelInfoData.LV_EXAM_6, 8, 4, 9, 64, 1, 0, 10, 1, "Lead", 0, 0, 0, 271, 12),
			new AIInfo(115, 10116, LevelInfoData.LV_EXAM_6, 9, 4, 10, 72, 1, 0, 10, 1, "Stale", 0, 0, 0, 275, 12),
			new AIInfo(116, 10117, LevelInfoData.LV_EXAM_6, 10, 4, 15, 108, 2, 0, 10, 1, "Surpass", 0, 0, 0, 266, 12),
			new AIInfo(117, 10118, LevelInfoData.LV_EXAM_6, 11, 4, 9, 67, 2, 0, 10, 1, "Lead", 0, 0, 0, 270, 12),
		},
		new AIInfo[]
		{
			new AIInfo(118, 10119, LevelInfoData.LV_EXAM_7, 8, 4, 9, 63, 1, 0, 10, 1, "Surpass", 0, 0, 0, 280, 12),
			new AIInfo(119, 10120, LevelInfoData.LV_EXAM_7, 9, 4, 10, 71, 1, 0, 10, 1, "Lead", 0, 0, 0, 276, 12),
			new AIInfo(120, 10121, LevelInfoData.LV_EXAM_7, 10, 4, 11, 79, 1, 0, 10, 1, "Stale", 0, 0, 0, 280, 12),
			new AIInfo(121, 10122, LevelInfoData.LV_EXAM_7, 11, 4, 9, 66, 2, 0, 10, 1, "Surpass", 0, 0, 0, 271, 12),
			new AIInfo(122, 10123, LevelInfoData.LV_EXAM_7, 12, 4, 10, 74, 2, 0, 10, 1, "Lead", 0, 0, 0, 275, 12),
		},
		new AIInfo[]
		{
			new AIInfo(123, 10124, LevelInfoData.LV_EXAM_8, 9, 4, 10, 70, 1, 0, 10, 1, "Surpass", 0, 0, 0, 285, 12),
			new AIInfo(124, 10125, LevelInfoData.LV_EXAM_8, 10, 4, 11, 78, 1, 0, 10, 1, "Lead", 0, 0, 0, 281, 12),
			new AIInfo(125, 10126, LevelInfoData.LV_EXAM_8, 11, 4, 12, 86, 1, 0, 10, 1, "Stale", 0, 0, 0, 285, 12),
			new AIInfo(126, 10127, LevelInfoData.LV_EXAM_8, 12, 4, 10, 73, 2, 0, 10, 1, "Surpass", 0, 0, 0, 276, 12),
			new AIInfo(127, 10128, LevelInfoData.LV_EXAM_8, 13, 4, 11, 81, 2, 0, 10, 1, "Lead", 0, 0, 0, 280, 12),
		},
		new AIInfo[]
		{
			new AIInfo(128, 10129, LevelInfoData.LV_EXAM_9, 10, 4, 11, 77, 1, 0, 10, 1, "Surpass", 0, 0, 0, 290, 12),
			new AIInfo(129, 10130, LevelInfoData.LV_EXAM_9, 11, 4, 12, 85, 1, 0, 10, 1, "Lead", 0, 0, 0, 286, 12),
			new AIInfo(130, 10131, LevelInfoData.LV_EXAM_9, 12, 4, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 290, 12),
			new AIInfo(131, 10132, LevelInfoData.LV_EXAM_9, 13, 4, 11, 80, 2, 0, 10, 1, "Surpass", 0, 0, 0, 281, 12),
			new AIInfo(132, 10133, LevelInfoData.LV_EXAM_9, 14, 4, 12, 88, 2, 0, 10, 1, "Lead", 0, 0, 0, 285, 12),
		},
		new AIInfo[]
		{
			new AIInfo(133, 10134, LevelInfoData.LV_EXAM_10, 11, 4, 12, 84, 1, 0, 10, 1, "Surpass", 0, 0, 0, 295, 12),
			new AIInfo(134, 10135, LevelInfoData.LV_EXAM_10, 12, 4, 13, 92, 1, 0, 10, 1, "Lead", 0, 0, 0, 291, 12),
			new AIInfo(135, 10136, LevelInfoData.LV_EXAM_10, 13, 4, 14, 100, 1, 0, 10, 1, "Stale", 0, 0, 0, 295, 12),
			new AIInfo(136, 10137, LevelInfoData.LV_EXAM_10, 14, 4, 12, 87, 2, 0, 10, 1, "Surpass", 0, 0, 0, 286, 12),
			new AIInfo(137, 10138, LevelInfoData.LV_EXAM_10, 15, 4, 13, 95, 2, 0, 10, 1, "Lead", 0, 0, 0, 290, 12),
		},
		new AIInfo[]
		{
			new AIInfo(138, 10139, LevelInfoData.LV_EXAM_11, 12, 4, 13, 91, 1, 0, 10, 1, "Surpass", 0, 0, 0, 300, 12),
			new AIInfo(139, 10140, LevelInfoData.LV_EXAM_11, 13, 4, 14, 99, 1, 0, 10, 1, "Lead", 0, 0, 0, 296, 12),
			new AIInfo(140, 10141, LevelInfoData.LV_EXAM_11, 14, 4, 15, 107, 1, 0, 10, 1, "Stale", 0, 0, 0, 300, 12),
			new AIInfo(141, 10142, LevelInfoData.LV_EXAM_11, 15, 4, 13, 94, 2, 0, 10, 1, "Surpass", 0, 0, 0, 291, 12),
			new AIInfo(142, 10143, LevelInfoData.LV_EXAM_11, 0, 4, 14, 102, 2, 0, 10, 1, "Lead", 0, 0, 0, 295, 12),
		},
		new AIInfo[]
		{
			new AIInfo(143, 10144, LevelInfoData.LV_EXAM_12, 13, 4, 14, 98, 1, 0, 10, 1, "Surpass", 0, 0, 0, 305, 12),
			new AIInfo(144, 10145, LevelInfoData.LV_EXAM_12, 14, 4, 15, 106, 1, 0, 10, 1, "Lead", 0, 0, 0, 301, 12),
			new AIInfo(145, 10146, LevelInfoData.LV_EXAM_12, 15, 4, 9, 65, 1, 0, 10, 1, "Stale", 0, 0, 0, 305, 12),
			new AIInfo(146, 10147, LevelInfoData.LV_EXAM_12, 0, 4, 14, 101, 2, 0, 10, 1, "Surpass", 0, 0, 0, 296, 12),
			new AIInfo(147, 10148, LevelInfoData.LV_EXAM_12, 1, 4, 15, 109, 2, 0, 10, 1, "Lead", 0, 0, 0, 300, 12),
		},
		new AIInfo[]
		{
			new AIInfo(148, 10149, LevelInfoData.LV_4_1, 15, 3, 9, 65, 1, 0, 10, 1, "Surpass", 0, 0, 0, 265, 12),
			new AIInfo(149, 10150, LevelInfoData.LV_4_1, 0, 3, 10, 70, 1, 0, 10, 1, "Lead", 0, 0, 0, 261, 12),
			new AIInfo(150, 10151, LevelInfoData.LV_4_1, 1, 3, 11, 78, 1, 0, 10, 1, "Stale", 0, 0, 0, 265, 12),
			new AIInfo(151, 10152, LevelInfoData.LV_4_1, 2, 3, 9, 64, 2, 0, 10, 1, "Surpass", 0, 0, 0, 256, 12),
			new AIInfo(152, 10153, LevelInfoData.LV_4_1, 3, 3, 10, 73, 2, 0, 10, 1, "Lead", 0, 0, 0, 260, 12),
		},
		new AIInfo[]
		{
			new AIInfo(153, 10154, LevelInfoData.LV_4_2, 0, 3, 9, 65, 1, 0, 10, 1, "Stale", 0, 0, 0, 265, 12),
			new AIInfo(154, 10155, LevelInfoData.LV_4_2, 1, 3, 10, 70, 2, 0, 10, 1, "Surpass", 0, 0, 0, 256, 12),
			new AIInfo(155, 10156, LevelInfoData.LV_4_2, 2, 3, 11, 78, 2, 0, 10, 1, "Lead", 0, 0, 0, 260, 12),
		},
		new AIInfo[]
		{
			new AIInfo(156, 10157, LevelInfoData.LV_4_3, 1, 3, 9, 65, 0, 0, 10, 2, "Lead", 0, 0, 0, 270, 11),
			new AIInfo(157, 10158, LevelInfoData.LV_4_3, 2, 3, 10, 70, 0, 0, 10, 2, "Stale", 0, 0, 0, 266, 11),
			new AIInfo(158, 10159, LevelInfoData.LV_4_3, 3, 3, 11, 78, 1, 0, 10, 1, "Surpass", 0, 0, 0, 265, 12),
			new AIInfo(159, 10160, LevelInfoData.LV_4_3, 4, 3, 9, 64, 1, 0, 10, 1, "Lead", 0, 0, 0, 261, 12),
			new AIInfo(160, 10161, LevelInfoData.LV_4_3, 5, 3, 10, 73, 1, 0, 10, 1, "Stale", 0, 0, 0, 265, 12),
			new AIInfo(161, 10162, LevelInfoData.LV_4_3, 6, 3, 11, 81, 2, 0, 10, 1, "Surpass", 0, 0, 0, 256, 12),
			new AIInfo(162, 10163, LevelInfoData.LV_4_3, 7, 3, 9, 67, 2, 0, 10, 1, "Lead", 0, 0, 0, 260, 12),
		},
		new AIInfo[]
		{
			new AIInfo(163, 10164, LevelInfoData.LV_4_4, 2, 3, 9, 65, 1, 0, 10, 1, "Surpass", 0, 0, 0, 265, 12),
			new AIInfo(164, 10165, LevelInfoData.LV_4_4, 3, 3, 10, 70, 1, 0, 10, 1, "Lead", 0, 0, 0, 261, 12),
			new AIInfo(165, 10166, LevelInfoData.LV_4_4, 4, 3, 11, 78, 1, 0, 10, 1, "Stale", 0, 0, 0, 265, 12),
			new AIInfo(166, 10167, LevelInfoData.LV_4_4, 5, 3, 9, 64, 2, 0, 10, 1, "Surpass", 0, 0, 0, 256, 12),
			new AIInfo(167, 10168, LevelInfoData.LV_4_4, 6, 3, 10, 73, 2, 0, 10, 1, "Lead", 0, 0, 0, 260, 12),
		},
		new AIInfo[]
		{
			new AIInfo(168, 10169, LevelInfoData.LV_4_5, 3, 3, 9, 65, 1, 0, 10, 1, "Stale", 0, 0, 0, 265, 12),
			new AIInfo(169, 10170, LevelInfoData.LV_4_5, 4, 3, 10, 70, 2, 0, 10, 1, "Surpass", 0, 0, 0, 256, 12),
			new AIInfo(170, 10171, LevelInfoData.LV_4_5, 5, 3, 11, 78, 2, 0, 10, 1, "Lead", 0, 0, 0, 260, 12),
		},
		new AIInfo[]
		{
			new AIInfo(171, 10172, LevelInfoData.LV_4_6, 4, 3, 9, 65, 0, 0, 10, 2, "Lead", 0, 0, 0, 270, 11),
			new AIInfo(172, 10173, LevelInfoData.LV_4_6, 5, 3, 10, 70, 0, 0, 10, 2, "Stale", 0, 0, 0, 266, 11),
			new AIInfo(173, 10174, LevelInfoData.LV_4_6, 6, 3, 11, 78, 1, 0, 10, 1, "Surpass", 0, 0, 0, 265, 12),
			new AIInfo(174, 10175, LevelInfoData.LV_4_6, 7, 3, 9, 64, 1, 0, 10, 1, "Lead", 0, 0, 0, 261, 12),
			new AIInfo(175, 10176, LevelInfoData.LV_4_6, 8, 3, 10, 73, 1, 0, 10, 1, "Stale", 0, 0, 0, 265, 12),
			new AIInfo(176, 10177, LevelInfoData.LV_4_6, 9, 3, 11, 81, 2, 0, 10, 1, "Surpass", 0, 0, 0, 256, 12),
			new AIInfo(177, 10178, LevelInfoData.LV_4_6, 10, 3, 9, 67, 2, 0, 10, 1, "Lead", 0, 0, 0, 260, 12),
		},
		new AIInfo[]
		{
			new AIInfo(178, 10179, LevelInfoData.LV_5_1, 2, 3, 11, 78, 1, 0, 10, 1, "Surpass", 0, 0, 0, 275, 12),
			new AIInfo(179, 10180, LevelInfoData.LV_5_1, 3, 3, 12, 86, 1, 0, 10, 1, "Lead", 0, 0, 0, 271, 12),
			new AIInfo(180, 10181, LevelInfoData.LV_5_1, 4, 3, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 275, 12),
			new AIInfo(181, 10182, LevelInfoData.LV_5_1, 5, 3, 11, 81, 2, 0, 10, 1, "Surpass", 0, 0, 0, 266, 12),
			new AIInfo(182, 10183, LevelInfoData.LV_5_1, 6, 3, 12, 85, 2, 0, 10, 1, "Lead", 0, 0, 0, 270, 12),
		},
		new AIInfo[]
		{
			new AIInfo(183, 10184, LevelInfoData.LV_5_2, 3, 3, 11, 78, 1, 0, 10, 1, "Stale", 0, 0, 0, 275, 12),
			new AIInfo(184, 10185, LevelInfoData.LV_5_2, 4, 3, 12, 86, 2, 0, 10, 1, "Surpass", 0, 0, 0, 266, 12),
			new AIInfo(185, 10186, LevelInfoData.LV_5_2, 5, 3, 13, 93, 2, 0, 10, 1, "Lead", 0, 0, 0, 270, 12),
		},
		new AIInfo[]
		{
			new AIInfo(186, 10187, LevelInfoData.LV_5_3, 4, 3, 11, 78, 0, 0, 10, 2, "Lead", 0, 0, 0, 280, 11),
			new AIInfo(187, 10188, LevelInfoData.LV_5_3, 5, 3, 12, 86, 0, 0, 10, 2, "Stale", 0, 0, 0, 276, 11),
			new AIInfo(188, 10189, LevelInfoData.LV_5_3, 6, 3, 13, 93, 1, 0, 10, 1, "Surpass", 0, 0, 0, 275, 12),
			new AIInfo(189, 10190, LevelInfoData.LV_5_3, 7, 3, 11, 81, 1, 0, 10, 1, "Lead", 0, 0, 0, 271, 12),
			new AIInfo(190, 10191, LevelInfoData.LV_5_3, 8, 3, 12, 85, 1, 0, 10, 1, "Stale", 0, 0, 0, 275, 12),
			new AIInfo(191, 10192, LevelInfoData.LV_5_3, 9, 3, 13, 92, 2, 0, 10, 1, "Surpass", 0, 0, 0, 266, 12),
			new AIInfo(192, 10193, LevelInfoData.LV_5_3, 10, 3, 11, 77, 2, 0, 10, 1, "Lead", 0, 0, 0, 270, 12),
		},
		new AIInfo[]
		{
			new AIInfo(193, 10194, LevelInfoData.LV_5_4, 5, 3, 11, 78, 1, 0, 10, 1, "Surpass", 0, 0, 0, 275, 12),
			new AIInfo(194, 10195, LevelInfoData.LV_5_4, 6, 3, 12, 86, 1, 0, 10, 1, "Lead", 0, 0, 0, 271, 12),
			new AIInfo(195, 10196, LevelInfoData.LV_5_4, 7, 3, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 275, 12),
			new AIInfo(196, 10197, LevelInfoData.LV_5_4, 8, 3, 11, 81, 2, 0, 10, 1, "Surpass", 0, 0, 0, 266, 12),
			new AIInfo(197, 10198, LevelInfoData.LV_5_4, 9, 3, 12, 85, 2, 0, 10, 1, "Lead", 0, 0, 0, 270, 12),
		},
		new AIInfo[]
		{
			new AIInfo(198, 10199, LevelInfoData.LV_5_5, 6, 3, 11, 78, 1, 0, 10, 1, "Stale", 0, 0, 0, 275, 12),
			new AIInfo(199, 10200, LevelInfoData.LV_5_5, 7, 3, 12, 86, 2, 0, 10, 1, "Surpass", 0, 0, 0, 266, 12),
			new AIInfo(200, 10201, LevelInfoData.LV_5_5, 8, 3, 13, 93, 2, 0, 10, 1, "Lead", 0, 0, 0, 270, 12),
		},
		new AIInfo[]
		{
			new AIInfo(201, 10202, LevelInfoData.LV_5_6, 7, 3, 11, 78, 0, 0, 10, 2, "Lead", 0, 0, 0, 280, 11),
			new AIInfo(202, 10203, LevelInfoData.LV_5_6, 8, 3, 12, 86, 0, 0, 10, 2, "Stale", 0, 0, 0, 276, 11),
			new AIInfo(203, 10204, LevelInfoData.LV_5_6, 9, 3, 13, 93, 1, 0, 10, 1, "Surpass", 0, 0, 0, 275, 12),
			new AIInfo(204, 10205, LevelInfoData.LV_5_6, 10, 3, 11, 81, 1, 0, 10, 1, "Lead", 0, 0, 0, 271, 12),
			new AIInfo(205, 10206, LevelInfoData.LV_5_6, 11, 3, 12, 85, 1, 0, 10, 1, "Stale", 0, 0, 0, 275, 12),
			new AIInfo(206, 10207, LevelInfoData.LV_5_6, 12, 3, 13, 92, 2, 0, 10, 1, "Surpass", 0, 0, 0, 266, 12),
			new AIInfo(207, 10208, LevelInfoData.LV_5_6, 13, 3, 11, 77, 2, 0, 10, 1, "Lead", 0, 0, 0, 270, 12),
		},
		new AIInfo[]
		{
			new AIInfo(208, 10209, LevelInfoData.LV_6_1, 5, 3, 13, 93, 1, 0, 10, 1, "Surpass", 0, 0, 0, 285, 12),
			new AIInfo(209, 10210, LevelInfoData.LV_6_1, 6, 3, 14, 100, 1, 0, 10, 1, "Lead", 0, 0, 0, 281, 12),
			new AIInfo(210, 10211, LevelInfoData.LV_6_1, 7, 3, 15, 107, 1, 0, 10, 1, "Stale", 0, 0, 0, 285, 12),
			new AIInfo(211, 10212, LevelInfoData.LV_6_1, 8, 3, 13, 92, 2, 0, 10, 1, "Surpass", 0, 0, 0, 276, 12),
			new AIInfo(212, 10213, LevelInfoData.LV_6_1, 9, 3, 14, 99, 2, 0, 10, 1, "Lead", 0, 0, 0, 280, 12),
		},
		new AIInfo[]
		{
			new AIInfo(213, 10214, LevelInfoData.LV_6_2, 6, 3, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 285, 12),
			new AIInfo(214, 10215, LevelInfoData.LV_6_2, 7, 3, 14, 100, 2, 0, 10, 1, "Surpass", 0, 0, 0, 276, 12),
			new AIInfo(215, 10216, LevelInfoData.LV_6_2, 8, 3, 15, 107, 2, 0, 10, 1, "Lead", 0, 0, 0, 280, 12),
		},
		new AIInfo[]
		{
			new AIInfo(216, 10217, LevelInfoData.LV_6_3, 7, 3, 13, 93, 0, 0, 10, 2, "Lead", 0, 0, 0, 290, 11),
			new AIInfo(217, 10218, LevelInfoData.LV_6_3, 8, 3, 14, 100, 0, 0, 10, 2, "Stale", 0, 0, 0, 286, 11),
			new AIInfo(218, 10219, LevelInfoData.LV_6_3, 9, 3, 15, 107, 1, 0, 10, 1, "Surpass", 0, 0, 0, 285, 12),
			new AIInfo(219, 10220, LevelInfoData.LV_6_3, 10, 3, 13, 92, 1, 0, 10, 1, "Lead", 0, 0, 0, 281, 12),
			new AIInfo(220, 10221, LevelInfoData.LV_6_3, 11, 3, 14, 99, 1, 0, 10, 1, "Stale", 0, 0, 0, 285, 12),
			new AIInfo(221, 10222, LevelInfoData.LV_6_3, 12, 3, 15, 106, 2, 0, 10, 1, "Surpass", 0, 0, 0, 276, 12),
			new AIInfo(222, 10223, LevelInfoData.LV_6_3, 13, 3, 13, 95, 2, 0, 10, 1, "Lead", 0, 0, 0, 280, 12),
		},
		new AIInfo[]
		{
			new AIInfo(223, 10224, LevelInfoData.LV_6_4, 8, 3, 13, 93, 1, 0, 10, 1, "Surpass", 0, 0, 0, 285, 12),
			new AIInfo(224, 10225, LevelInfoData.LV_6_4, 9, 3, 14, 100, 1, 0, 10, 1, "Lead", 0, 0, 0, 281, 12),
			new AIInfo(225, 10226, LevelInfoData.LV_6_4, 10, 3, 15, 107, 1, 0, 10, 1, "Stale", 0, 0, 0, 285, 12),
			new AIInfo(226, 10227, LevelInfoData.LV_6_4, 11, 3, 13, 92, 2, 0, 10, 1, "Surpass", 0, 0, 0, 276, 12),
			new AIInfo(227, 10228, LevelInfoData.LV_6_4, 12, 3, 14, 99, 2, 0, 10, 1, "Lead", 0, 0, 0, 280, 12),
		},
		new AIInfo[]
		{
			new AIInfo(228, 10229, LevelInfoData.LV_6_5, 9, 3, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 285, 12),
			new AIInfo(229, 10230, LevelInfoData.LV_6_5, 10, 3, 14, 100, 2, 0, 10, 1, "Surpass", 0, 0, 0, 276, 12),
			new AIInfo(230, 10231, LevelInfoData.LV_6_5, 11, 3, 15, 107, 2, 0, 10, 1, "Lead", 0, 0, 0, 280, 12),
		},
		new AIInfo[]
		{
			new AIInfo(231, 10232, LevelInfoData.LV_6_6, 10, 3, 13, 93, 0, 0, 10, 2, "Lead", 0, 0, 0, 290, 11),
			new AIInfo(232, 10233, LevelInfoData.LV_6_6, 11, 3, 14, 100, 0, 0, 10, 2, "Stale", 0, 0, 0, 286, 11),
			new AIInfo(233, 10234, LevelInfoData.LV_6_6, 12, 3, 15, 107, 1, 0, 10, 1, "Surpass", 0, 0, 0, 285, 12),
			new AIInfo(234, 10235, LevelInfoData.LV_6_6, 13, 3, 13, 92, 1, 0, 10, 1, "Lead", 0, 0, 0, 281, 12),
			new AIInfo(235, 10236, LevelInfoData.LV_6_6, 14, 3, 14, 99, 1, 0, 10, 1, "Stale", 0, 0, 0, 285, 12),
			new AIInfo(236, 10237, LevelInfoData.LV_6_6, 15, 3, 15, 106, 2, 0, 10, 1, "Surpass", 0, 0, 0, 276, 12),
			new AIInfo(237, 10238, LevelInfoData.LV_6_6, 0, 3, 13, 95, 2, 0, 10, 1, "Lead", 0, 0, 0, 280, 12),
		},
		new AIInfo[]
		{
			new AIInfo(238, 10239, LevelInfoData.LV_7_1, 8, 3, 13, 93, 1, 0, 10, 1, "Surpass", 0, 0, 0, 295, 12),
			new AIInfo(239, 10240, LevelInfoData.LV_7_1, 9, 3, 14, 100, 1, 0, 10, 1, "Lead", 0, 0, 0, 291, 12),
			new AIInfo(240, 10241, LevelInfoData.LV_7_1, 10, 3, 15, 107, 1, 0, 10, 1, "Stale", 0, 0, 0, 295, 12),
			new AIInfo(241, 10242, LevelInfoData.LV_7_1, 11, 3, 13, 92, 2, 0, 10, 1, "Surpass", 0, 0, 0, 286, 12),
			new AIInfo(242, 10243, LevelInfoData.LV_7_1, 12, 3, 14, 99, 2, 0, 10, 1, "Lead", 0, 0, 0, 290, 12),
		},
		new AIInfo[]
		{
			new AIInfo(243, 10244, LevelInfoData.LV_7_2, 9, 3, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 295, 12),
			new AIInfo(244, 10245, LevelInfoData.LV_7_2, 10, 3, 14, 100, 2, 0, 10, 1, "Surpass", 0, 0, 0, 286, 12),
			new AIInfo(245, 10246, LevelInfoData.LV_7_2, 11, 3, 15, 107, 2, 0, 10, 1, "Lead", 0, 0, 0, 290, 12),
		},
		new AIInfo[]
		{
			new AIInfo(246, 10247, LevelInfoData.LV_7_3, 10, 3, 13, 93, 0, 0, 10, 2, "Lead", 0, 0, 0, 300, 11),
			new AIInfo(247, 10248, LevelInfoData.LV_7_3, 11, 3, 14, 100, 0, 0, 10, 2, "Stale", 0, 0, 0, 296, 11),
			new AIInfo(248, 10249, LevelInfoData.LV_7_3, 12, 3, 15, 107, 1, 0, 10, 1, "Surpass", 0, 0, 0, 295, 12),
			new AIInfo(249, 10250, LevelInfoData.LV_7_3, 13, 3, 13, 92, 1, 0, 10, 1, "Lead", 0, 0, 0, 291, 12),
			new AIInfo(250, 10251, LevelInfoData.LV_7_3, 14, 3, 14, 99, 1, 0, 10, 1, "Stale", 0, 0, 0, 295, 12),
			new AIInfo(251, 10252, LevelInfoData.LV_7_3, 15, 3, 15, 106, 2, 0, 10, 1, "Surpass", 0, 0, 0, 286, 12),
			new AIInfo(252, 10253, LevelInfoData.LV_7_3, 0, 3, 13, 95, 2, 0, 10, 1, "Lead", 0, 0, 0, 290, 12),
		},
		new AIInfo[]
		{
			new AIInfo(253, 10254, LevelInfoData.LV_7_4, 11, 3, 13, 93, 1, 0, 10, 1, "Surpass", 0, 0, 0, 295, 12),
			new AIInfo(254, 10255, LevelInfoData.LV_7_4, 12, 3, 14, 100, 1, 0, 10, 1, "Lead", 0, 0, 0, 291, 12),
			new AIInfo(255, 10256, LevelInfoData.LV_7_4, 13, 3, 15, 107, 1, 0, 10, 1, "Stale", 0, 0, 0, 295, 12),
			new AIInfo(256, 10257, LevelInfoData.LV_7_4, 14, 3, 13, 92, 2, 0, 10, 1, "Surpass", 0, 0, 0, 286, 12),
			new AIInfo(257, 10258, LevelInfoData.LV_7_4, 15, 3, 14, 99, 2, 0, 10, 1, "Lead", 0, 0, 0, 290, 12),
		},
		new AIInfo[]
		{
			new AIInfo(258, 10259, LevelInfoData.LV_7_5, 12, 3, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 295, 12),
			new AIInfo(259, 10260, LevelInfoData.LV_7_5, 13, 3, 14, 100, 2, 0, 10, 1, "Surpass", 0, 0, 0, 286, 12),
			new AIInfo(260, 10261, LevelInfoData.LV_7_5, 14, 3, 15, 107, 2, 0, 10, 1, "Lead", 0, 0, 0, 290, 12),
		},
		new AIInfo[]
		{
			new AIInfo(261, 10262, LevelInfoData.LV_7_6, 13, 3, 13, 93, 0, 0, 10, 2, "Lead", 0, 0, 0, 300, 11),
			new AIInfo(262, 10263, LevelInfoData.LV_7_6, 14, 3, 14, 100, 0, 0, 10, 2, "Stale", 0, 0, 0, 296, 11),
			new AIInfo(263, 10264, LevelInfoData.LV_7_6, 15, 3, 15, 107, 1, 0, 10, 1, "Surpass", 0, 0, 0, 295, 12),
			new AIInfo(264, 10265, LevelInfoData.LV_7_6, 0, 3, 13, 92, 1, 0, 10, 1, "Lead", 0, 0, 0, 291, 12),
			new AIInfo(265, 10266, LevelInfoData.LV_7_6, 1, 3, 14, 99, 1, 0, 10, 1, "Stale", 0, 0, 0, 295, 12),
			new AIInfo(266, 10267, LevelInfoData.LV_7_6, 2, 3, 15, 106, 2, 0, 10, 1, "Surpass", 0, 0, 0, 286, 12),
			new AIInfo(267, 10268, LevelInfoData.LV_7_6, 3, 3, 13, 95, 2, 0, 10, 1, "Lead", 0, 0, 0, 290, 12),
		},
		new AIInfo[]
		{
			new AIInfo(268, 10269, LevelInfoData.LV_8_1, 11, 3, 13, 93, 1, 0, 10, 1, "Surpass", 0, 0, 0, 305, 12),
			new AIInfo(269, 10270, LevelInfoData.LV_8_1, 12, 3, 14, 100, 1, 0, 10, 1, "Lead", 0, 0, 0, 301, 12),
			new AIInfo(270, 10271, LevelInfoData.LV_8_1, 13, 3, 15, 107, 1, 0, 10, 1, "Stale", 0, 0, 0, 305, 12),
			new AIInfo(271, 10272, LevelInfoData.LV_8_1, 14, 3, 13, 92, 2, 0, 10, 1, "Surpass", 0, 0, 0, 296, 12),
			new AIInfo(272, 10273, LevelInfoData.LV_8_1, 15, 3, 14, 99, 2, 0, 10, 1, "Lead", 0, 0, 0, 300, 12),
		},
		new AIInfo[]
		{
			new AIInfo(273, 10274, LevelInfoData.LV_8_2, 12, 3, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 305, 12),
			new AIInfo(274, 10275, LevelInfoData.LV_8_2, 13, 3, 14, 100, 2, 0, 10, 1, "Surpass", 0, 0, 0, 296, 12),
			new AIInfo(275, 10276, LevelInfoData.LV_8_2, 14, 3, 15, 107, 2, 0, 10, 1, "Lead", 0, 0, 0, 300, 12),
		},
		new AIInfo[]
		{
			new AIInfo(276, 10277, LevelInfoData.LV_8_3, 13, 3, 13, 93, 0, 0, 10, 2, "Lead", 0, 0, 0, 310, 11),
			new AIInfo(277, 10278, LevelInfoData.LV_8_3, 14, 3, 14, 100, 0, 0, 10, 2, "Stale", 0, 0, 0, 306, 11),
			new AIInfo(278, 10279, LevelInfoData.LV_8_3, 15, 3, 15, 107, 1, 0, 10, 1, "Surpass", 0, 0, 0, 305, 12),
			new AIInfo(279, 10280, LevelInfoData.LV_8_3, 0, 3, 13, 92, 1, 0, 10, 1, "Lead", 0, 0, 0, 301, 12),
			new AIInfo(280, 10281, LevelInfoData.LV_8_3, 1, 3, 14, 99, 1, 0, 10, 1, "Stale", 0, 0, 0, 305, 12),
			new AIInfo(281, 10282, LevelInfoData.LV_8_3, 2, 3, 15, 106, 2, 0, 10, 1, "Surpass", 0, 0, 0, 296, 12),
			new AIInfo(282, 10283, LevelInfoData.LV_8_3, 3, 3, 13, 95, 2, 0, 10, 1, "Lead", 0, 0, 0, 300, 12),
		},
		new AIInfo[]
		{
			new AIInfo(283, 10284, LevelInfoData.LV_8_4, 14, 3, 13, 93, 1, 0, 10, 1, "Surpass", 0, 0, 0, 305, 12),
			new AIInfo(284, 10285, LevelInfoData.LV_8_4, 15, 3, 14, 100, 1, 0, 10, 1, "Lead", 0, 0, 0, 301, 12),
			new AIInfo(285, 10286, LevelInfoData.LV_8_4, 0, 3, 15, 107, 1, 0, 10, 1, "Stale", 0, 0, 0, 305, 12),
			new AIInfo(286, 10287, LevelInfoData.LV_8_4, 1, 3, 13, 92, 2, 0, 10, 1, "Surpass", 0, 0, 0, 296, 12),
			new AIInfo(287, 10288, LevelInfoData.LV_8_4, 2, 3, 14, 99, 2, 0, 10, 1, "Lead", 0, 0, 0, 300, 12),
		},
		new AIInfo[]
		{
			new AIInfo(288, 10289, LevelInfoData.LV_8_5, 15, 3, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 305, 12),
			new AIInfo(289, 10290, LevelInfoData.LV_8_5, 0, 3, 14, 100, 2, 0, 10, 1, "Surpass", 0, 0, 0, 296, 12),
			new AIInfo(290, 10291, LevelInfoData.LV_8_5, 1, 3, 15, 107, 2, 0, 10, 1, "Lead", 0, 0, 0, 300, 12),
		},
		new AIInfo[]
		{
			new AIInfo(291, 10292, LevelInfoData.LV_8_6, 0, 3, 13, 93, 0, 0, 10, 2, "Lead", 0, 0, 0, 310, 11),
			new AIInfo(292, 10293, LevelInfoData.LV_8_6, 1, 3, 14, 100, 0, 0, 10, 2, "Stale", 0, 0, 0, 306, 11),
			new AIInfo(293, 10294, LevelInfoData.LV_8_6, 2, 3, 15, 107, 1, 0, 10, 1, "Surpass", 0, 0, 0, 305, 12),
			new AIInfo(294, 10295, LevelInfoData.LV_8_6, 3, 3, 13, 92, 1, 0, 10, 1, "Lead", 0, 0, 0, 301, 12),
			new AIInfo(295, 10296, LevelInfoData.LV_8_6, 4, 3, 14, 99, 1, 0, 10, 1, "Stale", 0, 0, 0, 305, 12),
			new AIInfo(296, 10297, LevelInfoData.LV_8_6, 5, 3, 15, 106, 2, 0, 10, 1, "Surpass", 0, 0, 0, 296, 12),
			new AIInfo(297, 10298, LevelInfoData.LV_8_6, 6, 3, 13, 95, 2, 0, 10, 1, "Lead", 0, 0, 0, 300, 12),
		},
		new AIInfo[]
		{
			new AIInfo(298, 10299, LevelInfoData.LV_9_1, 14, 3, 13, 93, 1, 0, 10, 1, "Surpass", 0, 0, 0, 315, 12),
			new AIInfo(299, 10300, LevelInfoData.LV_9_1, 15, 3, 14, 100, 1, 0, 10, 1, "Lead", 0, 0, 0, 311, 12),
			new AIInfo(300, 10301, LevelInfoData.LV_9_1, 0, 3, 15, 107, 1, 0, 10, 1, "Stale", 0, 0, 0, 315, 12),
			new AIInfo(301, 10302, LevelInfoData.LV_9_1, 1, 3, 13, 92, 2, 0, 10, 1, "Surpass", 0, 0, 0, 306, 12),
			new AIInfo(302, 10303, LevelInfoData.LV_9_1, 2, 3, 14, 99, 2, 0, 10, 1, "Lead", 0, 0, 0, 310, 12),
		},
		new AIInfo[]
		{
			new AIInfo(303, 10304, LevelInfoData.LV_9_2, 15, 3, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 315, 12),
			new AIInfo(304, 10305, LevelInfoData.LV_9_2, 0, 3, 14, 100, 2, 0, 10, 1, "Surpass", 0, 0, 0, 306, 12),
			new AIInfo(305, 10306, LevelInfoData.LV_9_2, 1, 3, 15, 107, 2, 0, 10, 1, "Lead", 0, 0, 0, 310, 12),
		},
		new AIInfo[]
		{
			new AIInfo(306, 10307, LevelInfoData.LV_9_3, 0, 3, 13, 93, 0, 0, 10, 2, "Lead", 0, 0, 0, 320, 11),
			new AIInfo(307, 10308, LevelInfoData.LV_9_3, 1, 3, 14, 100, 0, 0, 10, 2, "Stale", 0, 0, 0, 316, 11),
			new AIInfo(308, 10309, LevelInfoData.LV_9_3, 2, 3, 15, 107, 1, 0, 10, 1, "Surpass", 0, 0, 0, 315, 12),
			new AIInfo(309, 10310, LevelInfoData.LV_9_3, 3, 3, 13, 92, 1, 0, 10, 1, "Lead", 0, 0, 0, 311, 12),
			new AIInfo(310, 10311, LevelInfoData.LV_9_3, 4, 3, 14, 99, 1, 0, 10, 1, "Stale", 0, 0, 0, 315, 12),
			new AIInfo(311, 10312, LevelInfoData.LV_9_3, 5, 3, 15, 106, 2, 0, 10, 1, "Surpass", 0, 0, 0, 306, 12),
			new AIInfo(312, 10313, LevelInfoData.LV_9_3, 6, 3, 13, 95, 2, 0, 10, 1, "Lead", 0, 0, 0, 310, 12),
		},
		new AIInfo[]
		{
			new AIInfo(313, 10314, LevelInfoData.LV_9_4, 1, 3, 13, 93, 1, 0, 10, 1, "Surpass", 0, 0, 0, 315, 12),
			new AIInfo(314, 10315, LevelInfoData.LV_9_4, 2, 3, 14, 100, 1, 0, 10, 1, "Lead", 0, 0, 0, 311, 12),
			new AIInfo(315, 10316, LevelInfoData.LV_9_4, 3, 3, 15, 107, 1, 0, 10, 1, "Stale", 0, 0, 0, 315, 12),
			new AIInfo(316, 10317, LevelInfoData.LV_9_4, 4, 3, 13, 92, 2, 0, 10, 1, "Surpass", 0, 0, 0, 306, 12),
			new AIInfo(317, 10318, LevelInfoData.LV_9_4, 5, 3, 14, 99, 2, 0, 10, 1, "Lead", 0, 0, 0, 310, 12),
		},
		new AIInfo[]
		{
			new AIInfo(318, 10319, LevelInfoData.LV_9_5, 2, 3, 13, 93, 1, 0, 10, 1, "Stale", 0, 0, 0, 315, 12),
			new AIInfo(319, 10320, LevelInfoData.LV_9_5, 3, 3, 14, 100, 2, 0, 10, 1, "Surpass", 0, 0, 0, 306, 12),
			new AIInfo(320, 10321, LevelInfoData.LV_9_5, 4, 3, 15, 107, 2, 0, 10, 1, "Lead", 0, 0, 0, 310, 12),
		},
		new AIInfo[]
		{
			new AIInfo(321, 10322, LevelInfoData.LV_9_6, 3, 3, 13, 93, 0, 0, 10, 2, "Lead", 0, 0, 0, 320, 11),
			new AIInfo(322, 10323, LevelInfoData.LV_9_6, 4, 3, 14, 100, 0, 0, 10, 2, "Stale", 0, 0, 0, 316, 11),
			new AIInfo(323, 10324, LevelInfoData.LV_9_6, 5, 3, 15, 107, 1, 0, 10, 1, "Surpass", 0, 0, 0, 315, 12),
			new AIInfo(324, 10325, LevelInfoData.LV_9_6, 6, 3, 13, 92, 1, 0, 10, 1, "Lead", 0, 0, 0, 311, 12),
			new AIInfo(325, 10326, LevelInfoData.LV_9_6, 7, 3, 14, 99, 1, 0, 10, 1, "Stale", 0, 0, 0, 315, 12),
			new AIInfo(326, 10327, LevelInfoData.LV_9_6, 8, 3, 15, 106, 2, 0, 10, 1, "Surpass", 0, 0, 0, 306, 12),
			new AIInfo(327, 10328, LevelInfoData.LV_9_6, 9, 3, 13, 95, 2, 0, 10, 1, "Lead", 0, 0, 0, 310, 12),
		},
	};
}
