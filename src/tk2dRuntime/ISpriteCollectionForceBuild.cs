/*
 * Lets callers ask whether an object uses a given sprite collection, then force it to rebuild.
 */
using UnityEngine;

namespace tk2dRuntime {
	public interface ISpriteCollectionForceBuild
	{
		bool UsesSpriteCollection( tk2dSpriteCollectionData spriteCollection );
		void ForceBuild();
	}
}
