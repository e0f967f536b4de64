// Intro page kind: A narration with images, B narration then a full-screen image, C dialogue.
public enum eSinario
{
	A,
	B,
	C
}
