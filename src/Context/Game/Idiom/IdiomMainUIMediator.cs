/*
 * Binds the main screen. It subscribes five view methods to ViewSignalManager signals so other
 * panels can push refreshes into the view, and it maps the view's buttons to actions. Most actions
 * play a button sound and open another panel through OpenUISignal. The ones with their own logic
 * are GoToAnswer (stamina check, optional consume effect, delayed open of the answer panel),
 * Promote (level up by role type), the music and sound toggles, and Turntable (config switch).
 * OnRemove detaches the same five signal listeners and the click listener.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.UI;
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 控制主界面UI
    /// </summary>
    public class IdiomMainUIMediator : IdiomBaseUIMediator
    {
        [Inject] public IdiomMainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            
            // These listeners point at View methods, so each one must be removed in OnRemove; a
            // listener left attached would keep calling into a view that is gone.
            SignalManager.ViewSignalManager.IdiomMainUIRefreshSignal.AddListener(View.Refresh);
            
            SignalManager.ViewSignalManager.TurnStartLotterySignal.AddListener(View.StartLottery);
            
            SignalManager.ViewSignalManager.IdiomMainUIRedPacketRefreshSignal.AddListener(View.RefreshRedPacket);
            
            SignalManager.ViewSignalManager.IdiomMainRedPacketMoneySignal.AddListener(View.SetRedPacketMoney);
            
            SignalManager.ViewSignalManager.IdiomMainRefreshChipSignal.AddListener(View.RefreshPhone);
            
            
            // Each entry pairs one button listener on the view with the action it runs.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                {
                    View.GoToAnswer, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            // With no stamina, the stamina panel opens instead and the rest of
                            // this action does not run, so SetTiLi is not called.
                            if (Model.TiLi <= 0)
                            {
                                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                                    new OpenUICommand.CommandParam
                                    {
                                        UIName = UIDefine.Name.IdiomGetTiLi
                                    });
                                return;
                            }
                            // The raycast block is raised here and lowered only inside the delayed
                            // action, so input stays blocked for the whole wait.
                            UIModel.UIBlockRaycastShow = true;
                            // The consume-stamina effect plays only after a passed level, with the
                            // title's stamina icon and the button's stamina icon as its two
                            // targets.
                            if (Model.LastLevelIsPass)
                            {
                                ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.ConsumeTiLi).Play(
                                    viewGameObject =>
                                    {
                                    }, null, View.IdiomUITitleView.TiLiIcon,View.GoToAnswerTiLiIcon);
                            }
                            // The delay is 1.1 s after a passed level, which covers the effect,
                            // and 0 s otherwise. On the first run the beginner flag is set and
                            // saved before the answer panel opens with the show parameter true.
                            ManagerMediator.TaskQueueManager.DelayAction(() =>
                            {
                                UIModel.UIBlockRaycastShow = false;
                                if (!UnitySDKManager.Instance.GameRecord.Role.BeginnerGuidFirstAnswer)
                                {
                                    UnitySDKManager.Instance.GameRecord.Role.BeginnerGuidFirstAnswer = true;
                                    Model.SaveData();

                                }
                                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                                    new OpenUICommand.CommandParam
                                    {
                                        UIName = UIDefine.Name.IdiomFillInTheBlank,
                                        ShowParams = new object[]{true}
                                    });
                            }, Model.LastLevelIsPass?1.1f:0f);
                            // SetTiLi(-1) runs at once, before the delayed open fires, so the
                            // model already holds the stamina change when the answer panel
                            // appears.
                            Model.SetTiLi(-1);
                        }
                },
                {
                    View.Promote, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            // With no selected role, the tap does nothing beyond playing the
                            // sound.
                            if (null == View.Role)
                            {
                                return;
                            }
                            // PLAYER raises RoleLevel and HOME raises HomeLevel; each change is
                            // saved at once, redrawn and reported. Any other type opens the
                            // XunXian panel instead of levelling up.
                            if (View.Role.Type == IdiomYangChengType.PLAYER)
                            {
                                Model.RoleLevel++;
                                Model.SaveData();
                                View.RefreshPlayer(View.Role);
                                AllSDKManager.PlayerReport("level",Model.RoleLevel.ToString());
                            }
                            else if (View.Role.Type == IdiomYangChengType.HOME)
                            {
                                Model.HomeLevel++;
                                Model.SaveData();
                                View.ChangeChangjing(View.Role);
                                AllSDKManager.BuildingReport("level",Model.HomeLevel.ToString());
                            }
                            else
                            {
                                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                                    new OpenUICommand.CommandParam
                                    {
                                        UIName = UIDefine.Name.IdiomXunXian
                                    });
                                AllSDKManager.FriendReport("clicked","open");
                            }
                        }
                },
                {
                    View.Music, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            // The flag is flipped and saved first. Its new value then decides
                            // whether the background music from scene row 1 starts or the music
                            // audio set stops. MusicClose is shown while music is off.
                            ManagerMediator.GameRecord.System.IsMusicOn = !ManagerMediator.GameRecord.System.IsMusicOn;
                            ManagerMediator.GameRecord.SaveSystem();
                            if (ManagerMediator.GameRecord.System.IsMusicOn)
                            {
                                ManagerMediator.AudioManager.PlayAudio(ManagerMediator.DataManager.GetTableData<TableTemplateScene>(1).NormalBgmAudioId);
                            }
                            else
                            {
                                ManagerMediator.AudioManager.StopAudio(SDK.Audio.AudioManager.AudioSetType.Music, null);
                            }
                            GameObjectHelper.SetActiveSilent(View.MusicClose, !ManagerMediator.GameRecord.System.IsMusicOn);
                        }
                },
                {
                    View.SoundEffect, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            // Unlike music, no audio call is made; only the flag is saved and
                            // SoundEffectClose is updated.
                            ManagerMediator.GameRecord.System.IsSoundEffectOn = !ManagerMediator.GameRecord.System.IsSoundEffectOn;
                            ManagerMediator.GameRecord.SaveSystem();
                            GameObjectHelper.SetActiveSilent(View.SoundEffectClose, !ManagerMediator.GameRecord.System.IsSoundEffectOn);
                        }
                },
                {
                    View.PassRedPacket, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            // PassRedPacket and PassRedPacketGoToAnswer share PassRedPacketEvent
                            // and differ only by passing true or false.
                            View.PassRedPacketEvent(true);
                        }
                },
                {
                    View.Phone, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            // Phone opens ChipMain; this screen's phone display is refreshed
                            // separately through IdiomMainRefreshChipSignal and RefreshPhone.
                            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                                new OpenUICommand.CommandParam
                                {
                                    UIName = UIDefine.Name.ChipMain
                                });
                        }
                },
                {
                    View.Turntable, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            // When the app config's GetAppIsTurn is true, the tap calls showTuiaAD
                            // instead of the turntable. Otherwise TurntableEvent(true) runs, which
                            // CloseTurntable pairs with TurntableEvent(false).
                            if (ConfigManager.AppInfoConfig.GetAppIsTurn())
                            {
                                AllSDKManager.showTuiaAD("click");
                            }
                            else
                            {
                                View.TurntableEvent(true);
                            }
                        }
                },
                {
                    View.StartTurn, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            // Starting the spin is left wholly to StartTurntableEvent;
                            // StartLottery is also driven from outside through
                            // TurnStartLotterySignal.
                            View.StartTurntableEvent();
                        }
                },
                {
                    View.CloseTurntable,() =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                            View.TurntableEvent(false);
                        }
                },
                {
                    View.GetRedPacket, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            // This button only shows the DontPassAllLevel prompt and opens
                            // nothing.
                            UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.DontPassAllLevel));
                        }
                },
                {
                    View.PassRedPacketGoToAnswer, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            View.PassRedPacketEvent(false);
                        }
                },
                {
                    View.ClickBuild, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            // ClickBuild and ClickPlayer open the same level-up panel, passing
                            // HOME or PLAYER as its only show parameter.
                            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                                new OpenUICommand.CommandParam
                                {
                                    UIName = UIDefine.Name.IdiomRoleLevelUp,ShowParams = new object[]{IdiomYangChengType.HOME}
                                });
                        }
                },
                {
                    View.ClickPlayer, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                            new OpenUICommand.CommandParam
                            {
                                UIName = UIDefine.Name.IdiomRoleLevelUp, ShowParams = new object[]{IdiomYangChengType.PLAYER}
                            });
                    }
                },
                {
                    View.Activity, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                            new OpenUICommand.CommandParam
                            {
                                UIName = UIDefine.Name.IdiomActivity
                            });
                    }
                },
                {
                    View.RankingList, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // The leaderboard is shown directly through IOSGameCenterManager, without
                        // opening a panel.
                        IOSGameCenterManager.ShowLeaderboard();
                    }
                },
                {
                    View.RedPacketTiXian, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                            new OpenUICommand.CommandParam
                            {
                                UIName = UIDefine.Name.RedPacketTiXian
                            });
                    }
                },
                {
                    View.Service, () =>
                    {
                        // Service and Private play no button sound and leave everything to the
                        // view.
                        View.OpenServiceUrl();
                    }
                },
                {
                    View.Private, () =>
                    {
                        View.OpenPrivateUrl();
                    }
                },
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            // base.OnRemove runs first; then the click listener and the five signal listeners are
            // detached and the action map is dropped.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.IdiomMainUIRefreshSignal.RemoveListener(View.Refresh);
            SignalManager.ViewSignalManager.IdiomMainUIRedPacketRefreshSignal.RemoveListener(View.RefreshRedPacket);
            SignalManager.ViewSignalManager.TurnStartLotterySignal.RemoveListener(View.StartLottery);
            SignalManager.ViewSignalManager.IdiomMainRedPacketMoneySignal.RemoveListener(View.SetRedPacketMoney);
            SignalManager.ViewSignalManager.IdiomMainRefreshChipSignal.RemoveListener(View.RefreshPhone);
            ViewEventTriggerActions = null;
        }
    }
}
