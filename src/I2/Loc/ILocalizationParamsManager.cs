using UnityEngine;

namespace I2.Loc
{
	/// <summary>
	/// Resolves a named parameter to its string value, for filling into localized text.
	/// </summary>
	public interface ILocalizationParamsManager 
	{
		string GetParameterValue (string Param);
	}
}
