/*
 * Stand-in for the RagePixel sprite plugin: IRagePixel and RagePixelSprite keep the sprite, the
 * animation, whether it plays, the tint, the flips and the size, which is what the screen shows.
 */
namespace UnityEngine
{
	public interface IRagePixel
	{
		void SetSprite(string name);
		void PlayNamedAnimation(string name);
		void PlayNamedAnimation(string name, bool forceRestart);
		bool isPlaying();
		void SetTintColor(Color color);
		void SetHorizontalFlip(bool value);
		void SetVerticalFlip(bool value);
		void SetSize(int width, int height);
	}

	public class RagePixelSprite : MonoBehaviour, IRagePixel
	{
		public string sSprite = "", sAnimation = "";
		public bool bPlaying, bHorizontalFlip, bVerticalFlip;
		public Color CTint = Color.white;
		public int iWidth = 32, iHeight = 32;

		public void SetSprite(string name) => sSprite = name;
		public void PlayNamedAnimation(string name) => PlayNamedAnimation(name, true);
		public void PlayNamedAnimation(string name, bool forceRestart) { sAnimation = name; bPlaying = true; }
		public bool isPlaying() => bPlaying;
		public void SetTintColor(Color color) => CTint = color;
		public void SetHorizontalFlip(bool value) => bHorizontalFlip = value;
		public void SetVerticalFlip(bool value) => bVerticalFlip = value;
		public void SetSize(int width, int height) { iWidth = width; iHeight = height; }
	}
}
