/*
 * A settings asset holding a studio choice and an override flag. It is loaded through
 * AdNetworkSettingsHelper on the first access to Instance and cached in a static field for later
 * calls.
 */
using UnityEngine;

public class HeyzapSettings : ScriptableObject
{
	public bool overrideCompanyStudio;

	public HeyzapSettings.Studio studio;

	private static HeyzapSettings instance = null;

	public static HeyzapSettings Instance
	{
		get
		{
			if (HeyzapSettings.instance == null)
			{
				HeyzapSettings.instance = AdNetworkSettingsHelper.GetResourceInstance<HeyzapSettings>("_Scripts/Advertising", "Resources", "HeyzapSettings", "asset");
			}
			return HeyzapSettings.instance;
		}
	}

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
}
