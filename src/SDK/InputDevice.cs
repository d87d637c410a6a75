/*
 * Polls the Escape key every frame on a persistent singleton and dispatches a parameterless signal
 * that listeners subscribe to. On Android the back button also arrives as Escape.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 输入：返回键
    /// </summary>
    public class InputDevice : UnitySingletonPersistent<InputDevice>
    {
        public readonly Signal OnEscapeSignal = new Signal();

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnEscapeSignal.Dispatch();
            }
        }
    }
}
