
/// <summary>
/// Set while a scene is loading.
/// </summary>
public class LoadingController {

	public static bool isLoading = false;
}
