using UnityEngine;

namespace I2.Loc
{
	/// <summary>
	/// Exposes a settable LanguageSourceData, so callers can read or replace an implementer's
	/// source data.
	/// </summary>
	public interface ILanguageSource
	{
		LanguageSourceData SourceData  { get; set; }
	}
}
