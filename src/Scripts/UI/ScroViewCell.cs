using UnityEngine;

public class ScroViewCell : MonoBehaviour
{
}
