/*
 * Tip-image panel that opens only while RenderImagePanel is not switching cameras; Init caches the
 * sprite count and Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RenderTipImagePanel : UIBase
{
  public Sprite[] sprite;
  public Image tipImage;
  
  public float animSpeed = 10;
  private int spriteLength = 0;
  
  public override void Init ()
  {
    spriteLength = sprite.Length;
  }

  public override void Open (string str)
  {
    if (!UIBaseManger.GetWindow<RenderImagePanel>().SwitchCamera)
    {
      base.Open(str);
    }
  }

  public override void Update ()
  {

  }
}
