/// <summary>
/// The free camera; it follows its target as SmoothFollow does.
/// </summary>
public class SmoothFollowOld : SmoothFollow {
}
