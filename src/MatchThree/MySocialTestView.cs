/*
 * Binds a social test view. Pressing the share button captures a screenshot through
 * MySocialService, then publishes a debug-log event and a share request that carries the captured
 * texture.
 */
namespace MatchThree
{
    using UnityEngine.UI;
    using System;
    using UniRx;
    using UnityEngine;
    using global::uFrame.MVVM.Bindings;
    
    public class MySocialTestView : MySocialTestViewBase
    {
        
        public UnityEngine.UI.Button LoginFacebook;
        
        public UnityEngine.UI.Button LogoutFacebook;
        
        public UnityEngine.UI.Button ShareFacebook;
        
        public UnityEngine.UI.Button ShareTwitter;
        
        public UnityEngine.UI.Button ShareUltilities;
        
        protected override void InitializeViewModel(global::uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
            // Base bindings are set up first. Each press subscribes to a new screenshot
            // observable, and the two events are published each time it emits a texture.
            this.BindButtonToHandler(this.ShareUltilities, () =>
            {
                
                MySocialService.TakeScreenShot().Subscribe((screenShotTexture) =>
                {
                    
                    Publish(new MatchThree.ScreenDebugLog() {
                                Message = "Capture Screenshot and share"});
                    // The caption and message are fixed strings; only the texture changes from
                    // press to press.
                    Publish(new MatchThree.UltilitiesShareRequest() {
                                Caption = "This is caption", Message = "This is message", Texture = screenShotTexture});
                });
            });
        }
    }
}
