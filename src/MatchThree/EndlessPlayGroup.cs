/*
 * A uFrame component that, when a CategoryGroup sits on the same GameObject, makes its button
 * publish a PlayExternalCategoryCommnad carrying that group.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using uFrame.Kernel;
using uFrame.Logging;
using uFrame.MVVM;
using UnityEngine;
using UniRx;
using UniRx.Diagnostics;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

namespace MatchThree
{
    public class EndlessPlayGroup : uFrameComponent
    {
        public Button Button;
        private CategoryGroup categoryGroup;

        protected override IEnumerator Start()
        {
            categoryGroup = GetComponent<CategoryGroup>();
            // Without a CategoryGroup the button gets no listener, so clicks do nothing.
            if (categoryGroup == null)
                print("CategoryGroup not found ");
            else
                Button.onClick.AddListener(() =>
                {
                    Publish(new PlayExternalCategoryCommnad()
                    {
                        CategoryGroup = categoryGroup
                    });
                });

            // The base Start enumerator is returned so its startup steps still run.
            return base.Start();
        }
    }
}
