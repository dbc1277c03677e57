/*
 * Declares the inspector settings and the cached reflection state of the text component. The
 * strings choose the value source and its formatting, and the PropertyInfo and MemberInfo caches
 * are filled by Check and then read by Active and Handler. Test publishes a TestB through the
 * event system. TestA and TestB are small payloads: one member is a property and the other is a
 * field.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;

namespace MatchThree
{
    public partial class TextUpdateOnEventComponent : OnEventComponentBase
    {
        public string PropertyName;
        public string ToStringFormat;
        /// <summary>
        /// Composite format whose {0} receives the value after ToStringFormat has been applied.
        /// </summary>
        public string DisplayFormat = "{0}";
        /// <summary>
        /// The number add.
        /// </summary>
        public int NumberAdd;

        private Text _text;
        private TMPro.TextMeshProUGUI _textMesh;

        public UpdateFrom UpdateFrom;

        /// <summary>
        /// Whether update on start.
        /// </summary>
        public bool UpdateOnStart;

        /// <summary>
        /// The view.
        /// </summary>
        public uFrame.MVVM.ViewBase View;

        public string ViewPropertyName;

        /// <summary>
        ///Reference MVVM ViewModel .
        /// </summary>
        private uFrame.MVVM.ViewModel _viewModel;
        
        private PropertyInfo _viewModelPropertyInfo;
        private PropertyInfo _propertyInfo;

        public string PlayerPrefKey;
        public PlayerPrefType PlayerPrefType;

        public bool UseSubProperty;
        public List<string> SubPropertyNames;
        /// <summary>
        /// Holds MemberInfo rather than PropertyInfo because sub-members are resolved with
        /// GetMember and may be fields.
        /// </summary>
        private List<MemberInfo> _subPropertyInfos = new List<MemberInfo>();

        public void Test()
        {
            Publish(new TestB() {stringA = "String A", stringB = "String B"});
        }
    }


    public class TestA
    {
        public string stringA { get; set; }
    }

    public class TestB : TestA
    {
        public string stringB;
    }
}
