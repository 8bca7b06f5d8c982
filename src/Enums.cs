/// <summary>
/// Declares the game's option sets as plain enums with fixed integer values that are not always
/// consecutive: AdNetwork uses -1, 0, 7 and 10, and AndroidStore starts at 1.
/// </summary>
public enum AdNetwork
{
	EMPTY = -1,
	ADMOBINTERSTITIAL = 0,
	HEYZAP = 7,
	UNITYADS = 10,
}

public enum Analytics
{
	NoAnalytics = 0,
	Google = 1,
}

public enum AndroidStore
{
	Google = 1,
	Amazon = 2,
}

public enum Auto
{
	Full = 0,
	Semi = 1,
}

public enum BannerSize
{
	Banner = 0,
	MediumRectangle = 1,
	IABBanner = 2,
	Leaderboard = 3,
	SmartBanner = 4,
}

public enum BulletHoleSystem
{
	Tag = 0,
	Material = 1,
	Physic_Material = 2,
}

public enum DamageType
{
	Direct = 0,
	Explosion = 1,
}

public enum MNDialogResult
{
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5,
}

public enum ProjectileType
{
	Standard = 0,
	Seeker = 1,
	ClusterBomb = 2,
}

public enum WeaponType
{
	Projectile = 0,
	Raycast = 1,
	Beam = 2,
}
