using UnityEngine;

//En animasjon som en State spiller av; BasicAnimation er den som brukes.
public abstract class AnimationI : MonoBehaviour
{
	public abstract float getFps();
	public abstract int antallFrames();
	public abstract bool isLooped();
	public abstract AnimationFrame getFrame(int frame);
	public abstract void drawFrame(int frame, float posX, float spriteSize, bool flipHorizontally, bool shadow);
}
