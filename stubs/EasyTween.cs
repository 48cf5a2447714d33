// Stand-in for the EasyTween asset: a panel that opens or closes at once, with no animation.
public class EasyTween
{
	public bool isOpen { get; private set; }

	public void OpenCloseObjectAnimation()
	{
		isOpen = !isOpen;
	}
}
