using UnityEngine;

/// <summary>
/// The bird by the mailbox on the home screen.
/// </summary>
public class MailBird : MonoBehaviour
{
}
