// Stand-in for the EasyTween UI animation plug-in: no animation, only the open or closed state and
// the object shown to match.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
	bool open;

	public void ChangeSetState(bool opened) { open = opened; }

	public void OpenCloseObjectAnimation()
	{
		open = !open;
		gameObject.SetActive(open);
	}
}
