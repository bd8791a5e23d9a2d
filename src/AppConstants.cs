/// <summary>
/// The products that the main menu asks the store about.
/// </summary>
public class AppConstants {

	public static string[] productList = { "ctss_unlock_remove_ads" };
}
