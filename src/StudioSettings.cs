/*
 * A settings asset that maps the chosen studio to a display name and two contact addresses, loaded
 * lazily and cached through Instance. Each property is a switch over studio, so an unlisted enum
 * value, possible by casting an int, reaches the default branch.
 */
using UnityEngine;

public class StudioSettings : ScriptableObject
{
	/// <summary>
	/// Members match HeyzapSettings.Studio in both names and order, so casting one enum to the
	/// other by integer value keeps the same name. Unity stores enum fields as integers, so
	/// reordering either enum would change which studio existing assets select.
	/// </summary>
	public enum Studio
	{
		A_PelnoRel,
		B_TalraNo,
		C_CyteVia,
		E_JalneRiaStudios,
		F_MilaLix,
		G_ZaldeLor,
		J_VelroTo,
		M_BellaLor,
		N_ValviDor,
		P_RaltaNor
	}

	private static StudioSettings instance = null;

	public StudioSettings.Studio studio;

	public string Name
	{
		get
		{
			switch (this.studio)
			{
			case StudioSettings.Studio.A_PelnoRel:
				return "Alder Creek Interactive";
			case StudioSettings.Studio.B_TalraNo:
				return "Birchwood Media";
			case StudioSettings.Studio.C_CyteVia:
				return "Cedar Hill Works";
			case StudioSettings.Studio.E_JalneRiaStudios:
				return "Elmstead Labs";
			case StudioSettings.Studio.F_MilaLix:
				return "Fernbrook Digital";
			case StudioSettings.Studio.G_ZaldeLor:
				return "Glenmoor Interactive";
			case StudioSettings.Studio.J_VelroTo:
				return "Juniper Works";
			case StudioSettings.Studio.M_BellaLor:
				return "Maplewood Labs";
			case StudioSettings.Studio.N_ValviDor:
				return "Northgate Digital";
			case StudioSettings.Studio.P_RaltaNor:
				return "Alder Creek Interactive";
			default:
				return string.Empty;
			}
		}
	}

	/// <summary>
	/// Unlike Name and ContactEmail, the default case returns the same address as A_PelnoRel rather
	/// than an empty string, so this property always gives a non-empty value.
	/// </summary>
	public string Email
	{
		get
		{
			switch (this.studio)
			{
			case StudioSettings.Studio.A_PelnoRel:
				return "contact@aldercreek.example";
			case StudioSettings.Studio.B_TalraNo:
				return "contact@birchwood.example";
			case StudioSettings.Studio.C_CyteVia:
				return "contact@cedarhill.example";
			case StudioSettings.Studio.E_JalneRiaStudios:
				return "contact@elmstead.example";
			case StudioSettings.Studio.F_MilaLix:
				return "contact@fernbrook.example";
			case StudioSettings.Studio.G_ZaldeLor:
				return "contact@glenmoor.example";
			case StudioSettings.Studio.J_VelroTo:
				return "contact@juniper.example";
			case StudioSettings.Studio.M_BellaLor:
				return "contact@maplewood.example";
			case StudioSettings.Studio.N_ValviDor:
				return "contact@northgate.example";
			case StudioSettings.Studio.P_RaltaNor:
				return "contact@aldercreek.example";
			default:
				return "contact@aldercreek.example";
			}
		}
	}

	/// <summary>
	/// Returns the same address as Email for every listed studio; only the default case differs,
	/// giving an empty string.
	/// </summary>
	public string ContactEmail
	{
		get
		{
			switch (this.studio)
			{
			case StudioSettings.Studio.A_PelnoRel:
				return "contact@aldercreek.example";
			case StudioSettings.Studio.B_TalraNo:
				return "contact@birchwood.example";
			case StudioSettings.Studio.C_CyteVia:
				return "contact@cedarhill.example";
			case StudioSettings.Studio.E_JalneRiaStudios:
				return "contact@elmstead.example";
			case StudioSettings.Studio.F_MilaLix:
				return "contact@fernbrook.example";
			case StudioSettings.Studio.G_ZaldeLor:
				return "contact@glenmoor.example";
			case StudioSettings.Studio.J_VelroTo:
				return "contact@juniper.example";
			case StudioSettings.Studio.M_BellaLor:
				return "contact@maplewood.example";
			case StudioSettings.Studio.N_ValviDor:
				return "contact@northgate.example";
			case StudioSettings.Studio.P_RaltaNor:
				return "contact@aldercreek.example";
			default:
				return string.Empty;
			}
		}
	}

	public static StudioSettings Instance
	{
		get
		{
			// The asset is looked up on first access only, and if the lookup returns null, the
			// next access tries again.
			if (StudioSettings.instance == null)
			{
				StudioSettings.instance = AdNetworkSettingsHelper.GetResourceInstance<StudioSettings>("_Scripts/Advertising", "Resources", "StudioSettings", "asset");
			}
			return StudioSettings.instance;
		}
	}
}
