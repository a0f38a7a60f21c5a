/*
 * Two constant tables for analytics events: Params holds the parameter names, and ParamValues
 * holds the values reported under them. Because they are const, each string is copied into every
 * call site at compile time, so a changed value reaches only code that is rebuilt. The text sent
 * is the value, not the identifier. Values are in lower snake case, and new entries should match.
 * Several identifiers differ from the string they hold, so searches in analytics data should use
 * the value.
 */
namespace Core.Analytics
{
    // Values to store our event parameters to prevent typo's!
    public class Params
    {
        /// <summary>
        /// Listed apart from the other names; like the rest, it is only a key string, and no type
        /// handling is tied to it here.
        /// </summary>
        public const string BIGINT_AMOUNT = "bigint_amount";

        /// <summary>
        /// General purchase and offer keys. PRODUCT_ID pairs with PRODUCT_ID_NEW and PRODUCT_ID_OLD
        /// further down, whose values add the _new and _old suffixes.
        /// </summary>
        public const string OFFER = "offer";
        public const string OFFER_TAKEN = "offer_taken";
        public const string BALANCE = "balance";
        public const string LOCATION = "location";
        public const string MULTIPLIER = "multiplier";
        public const string METHOD = "method";
        public const string COST = "cost";
        public const string CHOICE = "choice";
        public const string AMOUNT = "amount";
        public const string COUNT = "count";
        public const string COIN_AMOUNT = "coin_amount";
        public const string COIN_BONUS = "coin_bonus";
        public const string PRODUCT_ID = "product_id";
        public const string SCORE = "score";

        /// <summary>
        /// Category keys. The values sent with them are supplied by the caller and are not listed
        /// in ParamValues.
        /// </summary>
        public const string CURRENCY_TYPE = "currency_type";
        public const string REWARD_TYPE = "reward_type";

        /// <summary>
        /// Cost descriptors. COST_VALUE_USD differs from COST_VALUE only by its _usd suffix, so the
        /// two are separate keys.
        /// </summary>
        public const string IS_CASH_SPEND = "is_cash_spend";
        public const string COST_CODE = "cost_code";
        public const string COST_TYPE = "cost_type";
        public const string COST_VALUE = "cost_value";
        public const string COST_VALUE_USD = "cost_value_usd";
        public const string NAME = "name";
        public const string PRODUCT_CODE = "product_code";
        public const string HIGH_SCORE = "high_score";
        public const string ENABLED = "enabled";
        public const string TIME = "time";
        public const string SPEED = "speed";
        public const string EQUIP = "equip";
        public const string RESULT = "result";
        public const string PERCENTAGE_COMPLETE = "percentage_complete";
        public const string TYPE = "type";

        /// <summary>
        /// Keys from here on cover many kinds of event. Names such as ID, TOTAL or TYPE are
        /// generic, so the event they are sent with gives them their meaning.
        /// </summary>
        public const string COMPETITION_ID = "competition_id";
        public const string TEAM_ID = "team_id";
        public const string SESSIONS = "sessions";
        public const string TENS_MADE = "tens_made";
        public const string UNDOS_USED = "undos_used";
        public const string SHUFFLES_USED = "shuffles_used";
        public const string BOMB_USED = "bomb_used";
        public const string COMBOS_DONE = "combos_done";
        public const string MULTILINE_DONE = "multiline_done";
        public const string CLEARS_DONE = "clears_done";
        public const string LEVEL_ID = "level_id";
        public const string LEVEL_NUMBER = "level_number";
        public const string TIME_STARTED = "time_started";
        public const string REASON = "reason";
        public const string MESSAGE = "message";
        public const string DICE = "dice";
        public const string DICE_ID = "dice_id";
        public const string TOTAL = "total";
        public const string ROTATES_USED = "rotates_used";
        public const string DAYS_REMAINING = "days_remaining";
        public const string ID = "id";
        public const string CAUSE = "cause";
        public const string STARS = "stars";
        public const string HIGH_STARS = "high_stars";
        public const string LEVEL = "level";
        public const string PRICE = "price";
        public const string DOUBLED_INT = "doubled_int";
        public const string ACCEPTED_INT = "accepted_int";
        /// <summary>
        /// The daily spin keys send the short strings bonus and day, without the daily_spin part of
        /// their identifiers.
        /// </summary>
        public const string DAILY_SPIN_BONUS = "bonus";
        public const string DAILY_SPIN_DAY = "day";
        public const string PURCHASE_ID = "purchase_id";
        public const string PRODUCT_ID_NEW = "product_id_new";
        public const string PRODUCT_ID_OLD = "product_id_old";
        /// <summary>
        /// Sends later_shown, without the EQUIP part of the identifier.
        /// </summary>
        public const string EQUIP_LATER_SHOWN = "later_shown";
        public const string XP_LEVEL = "xp_level";
        public const string CAR_TYPE = "car_type";
        public const string XP_AWARDED = "xp_awarded";
        public const string STATUS = "status";
        public const string NUM_LAPS = "num_laps";
        public const string LAST_LAP = "last_lap";
        public const string LAST_CHANCE_USED = "last_chance_used";
        public const string SKIP_LEVEL_USED = "skip_level_used";
        public const string HINT_USED = "hint_used";
        public const string NEXT_OPTION = "next_option";
        public const string TIME_SPENT = "time_spent";
        public const string CURRENT_TIME = "current_time";
        public const string TOTAL_BEATS = "total_beats";
        public const string LAST_BEAT = "last_beat";
        public const string BEAT_ID = "beat_id";
        public const string SEE_SOLUTION = "see_solution";
        public const string SLOW_DOWN = "slow_down";
        /// <summary>
        /// The identifier says BOOT_SPEED_HELPER, but the key sent is reboot_helper.
        /// </summary>
        public const string BOOT_SPEED_HELPER = "reboot_helper";
        public const string HELPING_HAND = "helping_hand";
        public const string UNLOCK_OFFERED = "unlock_offered";
        /// <summary>
        /// The identifier and the string it sends are spelled differently; match on
        /// no_consent_allowed.
        /// </summary>
        public const string NO_CONSTENT_ALLOWED = "no_consent_allowed";
        public const string VERSION = "version";
        public const string VEHICLE_ID = "vehicle_id";
        public const string ENEMY_ID = "enemy_id";
        public const string HIGHEST_COMBO = "highest_combo";
        public const string COINS_COLLECTED = "coins_collected";
        public const string WHO = "who";
        public const string VEHICLE_COST = "vehicle_cost";
        public const string MISSION_ID = "mission_id";
        public const string SCORE_BEFORE = "score_before";
        public const string SCORE_AFTER = "score_after";
        public const string WORLD_ID = "world_id";
        public const string ABILITY_USED = "ability_used";
        public const string TRAVEL_FROM = "travel_from";
        public const string TRAVEL_TO = "travel_to";
        public const string LEVEL_OF_UPGRADE = "level_of_upgrade";
        public const string MAX_LEVEL_OF_UPGRADE = "max_level_of_upgrade";
        public const string TIME_AFTER = "time_after";
        public const string COIN_AMOUNT_AFTER = "coin_amount_after";
        public const string OPPONENT = "opponent";
        public const string CHARACTER_ID = "character_id";
    }

    /// <summary>
    /// Fixed string values for the keys in Params, kept as constants for the same reason as the
    /// keys.
    /// </summary>
    public class ParamValues
    {
        public const string ALL = "all";

        public const string GAME = "game";
        public const string SETTINGS = "settings";
        public const string HOME = "home";

        /// <summary>
        /// Two-way pairs, YES with NO and ON with OFF, for choices that have two outcomes.
        /// </summary>
        public const string YES = "yes";
        public const string NO = "no";
        public const string ON = "on";
        public const string OFF = "off";
        public const string DOUBLE = "double";

        public const string TRIPLE = "triple";
        public const string SKIPPED = "skipped";
        public const string NONE = "none";
        public const string GAME_OVER = "game_over";
        /// <summary>
        /// The three pause values share the pause prefix, so reports can group them by it.
        /// </summary>
        public const string PAUSE = "pause";
        public const string PAUSE_RETRY = "pause_retry";
        public const string PAUSE_QUIT = "pause_quit";
        public const string CONTINUE_NO_THANKS = "continue_no_thanks";
        public const string ENDLESS = "endless";
        public const string COMPLETE = "complete";
        public const string FAILED = "failed";
        public const string RETRY = "retry";
        public const string NEXT_LEVEL = "next_level";
        public const string SKIP = "skip";
        public const string AUTO_NEXT_LEVEL = "auto_next_level";
        public const string AUTO_HOME = "auto_home";
        public const string COSMETICS = "cosmetics";
        public const string CLOSED = "closed";
        /// <summary>
        /// The identifier is ROLLED, but the value sent is roll.
        /// </summary>
        public const string ROLLED = "roll";
        public const string LEVEL_FINISHED = "level_finished";
        public const string LEVEL_SELECT = "level_select";
        public const string MENU = "menu";
        public const string VIDEO = "video";
        public const string INTERACTIVE = "interactive";
        public const string PLAYER = "player";
        public const string ENEMY = "enemy";
    }
}
