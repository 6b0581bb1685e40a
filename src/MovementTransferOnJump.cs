/*
 * Lists the ways movement may carry over into a jump.
 */
using UnityEngine;

public enum MovementTransferOnJump
{
	None,
	InitTransfer,
	PermaTransfer,
	PermaLocked,
}
