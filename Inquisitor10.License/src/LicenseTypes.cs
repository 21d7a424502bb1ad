/*
 * Defines license status results and the license kinds stored in settings.
 */
namespace Inquisitor10.License {
	#region Enums
	public enum LicenseStatus {
		Valid,
		AboutToExpire,
		Expired
	}
	public enum LicenseTypes {
		None,
		PelroVik,
		User
	}
	#endregion
}
