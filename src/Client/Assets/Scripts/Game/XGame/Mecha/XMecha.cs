/*
 * Marks an opposer entity as a mecha and, once created, puts the textures of its skin on it. The
 * skin row is looked up in XMachineArmorDocument by SkinID. The textures are applied at once when
 * the model is already loaded; otherwise a mesh-texture callback carrying the texture paths is
 * queued for later.
 */
using UnityEngine;
using XUtliPoolLib;
using TALNEVEX;
using IFix.Core;

namespace XMainClient
{
    internal sealed class XMecha : XOpposer
    {
		[XID(12157)]
        public override bool Initilize(int flag)
        {
            base.Initilize(flag);
            _eEntity_Type |= XEntity.EnitityType.Entity_Mecha;

            return true;
        }

		[XID(12165)]
        public override void OnCreated()
        {
            base.OnCreated();
            // A SkinID of zero or below skips the skin step, and a SkinID with no matching row
            // does the same.
            if (_attr.SkinID > 0)
            {
                MechaSkin.RowData mechaSkinDataBySkinid = XMachineArmorDocument.GetMechaSkinDataBySkinid(_attr.SkinID);
                if (mechaSkinDataBySkinid != null)
                {
                    if (_xobject.IsLoaded)
                    {
                        TransforAllTexture(mechaSkinDataBySkinid.PicPaths);
                    }
                    else
                    {
                        // The callback goes on Transformee when one is set, otherwise on this
                        // entity.
                        MeshTextData meData = new MeshTextData()
                        {
                            CallBackType = LoadedCallBackType.MeshTexture,
                            NameString = mechaSkinDataBySkinid.PicPaths
                        };
                        (Transformee != null ? Transformee : this).AddCallBackAction(meData);
                    }
                }
            }
        }
    }
}
