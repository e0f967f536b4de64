// Stand-in for NGUI: UIPanel (the container that batches and clips widgets; nothing is drawn here).
public class UIPanel : UIRect
{
	// Rebuilds the draw calls in NGUI; there is nothing to rebuild here.
	public void Refresh()
	{
	}
}
