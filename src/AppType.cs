using UnityEngine;

//Distribution types of the app
public enum AppType {
	/// <summary>
	/// Each value names a pair of storefront builds.
	/// </summary>
	GooglePlay_iOsFree, Amazon_iOsFull
}
