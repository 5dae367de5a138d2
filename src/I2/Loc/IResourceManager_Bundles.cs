using UnityEngine;

namespace I2.Loc
{
	/// <summary>
	/// Loads an asset of the requested System.Type from a bundle, given its path.
	/// </summary>
	public interface IResourceManager_Bundles
	{
		Object LoadFromBundle( string path, System.Type assetType );
	}
}
