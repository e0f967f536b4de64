// Stand-in for Unity Pro Standard Assets (Image Effects): GrayscaleEffect, a camera image effect on the project's
// ImageEffectBase. Nothing is rendered here; callers only switch it on and off (enabled).
public class GrayscaleEffect : ImageEffectBase
{
}
