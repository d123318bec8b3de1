/*
 * Sets up a player's character: after the base entity's setup it adds the role type bit, moves the
 * role to the "Role" layer and creates its buff, rotation, audio, equipment, billboard and
 * navigation components through the component manager; it can also play a dragon soul buff's
 * effect on the role.
 */
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient
{
	// A player's character in the scene: the player's own (XPlayer) or another's.
	public partial class XRole : XEntity
	{
		public override bool Initilize(int flag)
		{
			// The base runs first and the role bit is ORed onto its result, the same way XPlayer
			// then adds its own bit after this.
			base.Initilize(flag);
			_eEntity_Type |= EnitityType.Entity_Role;
			_layer = LayerMask.NameToLayer("Role");
			_buff = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XBuffComponent.uuID) as XBuffComponent;
			_rotate = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XRotationComponent.uuID) as XRotationComponent;
			_audio = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XAudioComponent.uuID) as XAudioComponent;
			_equip = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XEquipComponent.uuID) as XEquipComponent;
			_billboard = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XBillboardComponent.uuID) as XBillboardComponent;
			_nav = XSingleton<XComponentMgr>.singleton.CreateComponent(this, XNavigationComponent.uuID) as XNavigationComponent;
			return true;
		}

		// Plays the effect of a dragon soul's buff on the role.
		public void PlayGotDragonSoulBuffEffect(string effect)
		{
			// A null or empty effect name creates no effect at all.
			if (string.IsNullOrEmpty(effect))
			{
				return;
			}
			XFx fx = XSingleton<XFxMgr>.singleton.CreateFx(effect, null, true);
			fx.Play(MoveObj, Vector3.zero, Vector3.one, 1f, false, false, "", 0f);
		}
	}
}
