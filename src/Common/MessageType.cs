/*
 * Names the message types as string constants whose values are the action names sent in requests
 * and the types that replies are dispatched on. The four Phone constants hold the same strings the
 * phone-chip request constructors put in path, and they are the only ones the MessageManager
 * switch handles. Replies of other types are parsed there for errorCode but otherwise ignored.
 * Because these are const, each value is copied into calling code at compile time, so changing one
 * means rebuilding the callers.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// A class of consts rather than an enum, so the values work directly as switch cases on the
    /// string message.Type and in URL concatenation.
    /// </summary>
    public class MessageType
    {
        /// <summary>
        /// The values are the wire names. Renaming a constant affects only code, while changing its
        /// value alters what the server receives and what DispatchMessage matches.
        /// </summary>
        public    const string LoginMessage = "LOGIN";
        public    const string ChannelBindMessage = "CHANNEL_BIND";
        public    const string GarageLevelUpMessage = "GERAGE_LEVEL_UP";
        public    const string GarageRentMessage = "GARAGE_TIME_RENT";
        public    const string VideoRedPacket = "RECEIVE_VIDEO_MONEY";
        public    const string GarageRentFixedMessage = "GARAGE_FIXED_RENT";
        public    const string GarageRentTimeBuffMessage = "GARAGE_TIME_RENT_BUFF";
        public    const string CarZhaoMuMessage = "CAR_ZHAO_MU";
        public    const string ReceiveLevelUpRedPackMessage = "RECEIVE_LEVEL_RED_PACK";
        public    const string ReceiveRandomGoldMessage = "RECEIVE_RANDOM_GOLD";
        public    const string ReceiveTimeGoldMessage = "RECEIVE_TIME_GOLD";
        public    const string ReceiveVideoGoldMessage = "RECEIVE_VIDEO_GOLD";
        public    const string DailyBonusMessage = "DAILY_BONUS";
        public    const string LuckyZhuanPanMessage = "LUCKY_ZHUAN_PAN";
        public    const string ReceiveTriggerRedPackMessage = "RECEIVE_TRIGGER_RED_PACK";
        public    const string ReceiveEnergyMessage = "RECEIVE_ENERGY";
        public    const string ReceiveOnceRedPackMessage = "RECEIVE_ONCE_RED_PACK";
        public    const string ShowRedPackAmountMessage = "SHOW_RED_PACK_AMOUNT";
        public    const string RentMessage = "RENT";
        public    const string SetRaiseRentMessage = "SET_RAISE_RENT";
        public    const string GetRaiseRentMessage = "GET_RAISE_RENT";
        public    const string ReceiveTaskMessage = "RECEIVE_TASK";
        public    const string VideoRentMessage = "VIDEO_RENT";
        public    const string HeartBeatMessage = "HEART_BEAT";
        public    const string WelComeXingYeMessage = "GREET_WEALTH";
        /// <summary>
        /// These four must stay equal to the path set in CGPhoneInit, CGPhoneSign, CGPhoneDraw and
        /// CGPhoneAddress, because each request sends its path as the action and the reply's type
        /// is compared against these values.
        /// </summary>
        public    const string PhoneInitMessage = "PHONE_INIT";
        public    const string PhoneSignMessage = "PHONE_SIGN";
        public    const string PhoneDrawMessage = "PHONE_DRAW";
        public    const string PhoneAddressMessage = "PHONE_ADDRESS";
        public    const string ServerGiftInitMessage = "ACTIVITY_OPEN_INIT";
        public    const string ServerGiftMessage = "ACTIVITY_OPEN";
        public    const string NewerAwardMessage = "BEGINNER_DRAW_INFO";
        public    const string NewerAwardProgressMessage = "BEGINNER_DRAW";
        public    const string NewerAwardRecordMessage = "BEGINNER_DRAW_RECORD";
        public    const string RandomEventInit = "RENTER_EVENT_INIT";
        public    const string RandomEventKouGold = "RENTER_EVENT_DEDUCT_GOLD";
        public    const string RandomEventResult = "RENTER_EVENT_RESULT";
        public    const string HundredCashInfo = "HUNDRED_CASH_INFO";
        public    const string HundredCashShare = "HUNDRED_CASH_SHARE";
        public    const string FriendInit = "INVITE_INIT";
        public    const string FriendInviteSuccess = "INVITE_SUCCESS";
        public    const string CasinoCoinExchangeMessage = "CASINO_COIN_EXCHANGE";
        public    const string CasinoCoinBetMessage = "CASINO_COIN_BET";
        public    const string CasinoCoinBetVideoMessage = "CASINO_COIN_BET_VIDEO";
        public    const string RankInitMessage = "RANK_INIT";
        public    const string RedPacketSignMessage = "RED_PACKET_SIGN";
        public    const string RedPacketLuckMessage = "RED_PACKET_LUCK";
        public    const string RedPacketRecordMessage = "RED_PACKET_RECORD";
    }
}
