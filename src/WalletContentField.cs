using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One withdrawal tier row of the wallet; child 1 of getCashBtn is its "ready" mark.
/// </summary>
public class WalletContentField : MonoBehaviour
{
    [SerializeField] public TextMeshProUGUI rmbText;
    [SerializeField] public Button getCashBtn;
    [SerializeField] public Slider persentageSlider;
    [SerializeField] public TextMeshProUGUI persentageText;
}
