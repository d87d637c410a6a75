/*
 * Lists every idiom card in a recycling scroll view. IdiomDianGuUIView fills it from the static
 * TableTemplateDianGuWord.IdiomDianGuList on show, and its nested scroll class builds each cell
 * from the template at that index. The mediator maps only the close button: it plays the close
 * sound and closes the panel by its UIName. Init is public so it can be called again to rebuild
 * the list after data changes.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomDianGuUIMediator : IdiomBaseUIMediator
    {
        [Inject] public IdiomDianGuUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // The button map is assigned before base.OnRegister, which runs last.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Quit, () =>
                    {
                     ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    } },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // The click listener and the map are removed only after base.OnRemove has run.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }

    public class IdiomDianGuUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")] public EventTriggerListener Quit;
        [AutoUIInject("Panel/ScrollView")] public IdiomDianGuScrollView ScrollView;

        public class IdiomDianGuScrollView : UIScrollElementView
        {
            private List<TableTemplateDianGuWord> _templates;

            private IdiomDianGuUIView _view;

            public IdiomDianGuScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) :
                base(elementViewTransform, onClickDelegate)
            {
            }

            /// <summary>
            /// Must run before the wrap content queries ElementCount, since that reads _templates.
            /// </summary>
            public void Init(List<TableTemplateDianGuWord> templates, IdiomDianGuUIView view)
            {
                _templates = templates;
                _view = view;
                InitUIWrapContent();
            }

            public override string GetElementPrefabResourcePath()
            {
                return PathUtils.IdiomDianGuElementViewResourcePath;
            }

            public override int ElementCount()
            {
                return _templates.Count;
            }

            public override void OnInitializeElement(GameObject go, int elementIndex)
            {
                // Skips null objects and indexes outside the template list, so pooled objects
                // handed out of range are left untouched.
                if (null == go || elementIndex < 0 || elementIndex >= ElementCount()) return;
                // Each cell gets its template plus this view, so the view can be handed on and its
                // Init called later to rebuild the list.
                go.TouchAutoInjectUI<IdiomDianGuElementView>().Refresh(_templates[elementIndex], _view);
            }
        }

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Init();
        }

        public void Init()
        {
            // Rebuilds the whole list from the shared static template list, passing this view to
            // every cell.
            ScrollView.Init(TableTemplateDianGuWord.IdiomDianGuList, this);
        }
    }
}
