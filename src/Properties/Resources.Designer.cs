namespace MiniPomo.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis exécutez de nouveau ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MiniPomo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string resAntiDaySlack_cs0_Check_MY_CheckPoint_ {
            get {
                return ResourceManager.GetString("resAntiDaySlack_cs0_Check_MY_CheckPoint_", resourceCulture);
            }
        }
        
        internal static string resAntiDaySlack_cs1_User_done_enuff_work_ {
            get {
                return ResourceManager.GetString("resAntiDaySlack_cs1_User_done_enuff_work_", resourceCulture);
            }
        }
        
        internal static string resAntiDaySlack_cs2_Checkpoint_Hour_0_Minute_1_DateTime_Now_2_3_ {
            get {
                return ResourceManager.GetString("resAntiDaySlack_cs2_Checkpoint_Hour_0_Minute_1_DateTime_Now_2_3_", resourceCulture);
            }
        }
        
        internal static string resAntiDaySlack_cs3_CHECKPOINT_DETECTED_A_TIPPING_POINT_ {
            get {
                return ResourceManager.GetString("resAntiDaySlack_cs3_CHECKPOINT_DETECTED_A_TIPPING_POINT_", resourceCulture);
            }
        }
        
        internal static string resBasicWindowInfo_cs0_ {
            get {
                return ResourceManager.GetString("resBasicWindowInfo_cs0_", resourceCulture);
            }
        }
        
        internal static string resDataMsgInfo_cs0_Minute_ {
            get {
                return ResourceManager.GetString("resDataMsgInfo_cs0_Minute_", resourceCulture);
            }
        }
        
        internal static string resDataMsgInfo_cs1_Message_ {
            get {
                return ResourceManager.GetString("resDataMsgInfo_cs1_Message_", resourceCulture);
            }
        }
        
        internal static string resDataMsgInfo_cs2_no_message_ {
            get {
                return ResourceManager.GetString("resDataMsgInfo_cs2_no_message_", resourceCulture);
            }
        }
        
        internal static string resDataMsgPause_cs0_Minute_ {
            get {
                return ResourceManager.GetString("resDataMsgPause_cs0_Minute_", resourceCulture);
            }
        }
        
        internal static string resDataMsgPause_cs1_Message_ {
            get {
                return ResourceManager.GetString("resDataMsgPause_cs1_Message_", resourceCulture);
            }
        }
        
        internal static string resDataMsgPause_cs2_no_message_ {
            get {
                return ResourceManager.GetString("resDataMsgPause_cs2_no_message_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs0_SaveChanges_Exception_will_saving_change_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs0_SaveChanges_Exception_will_saving_change_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs1_entryDate_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs1_entryDate_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs10_WRONG_DECOUPAGE_BY_VALUE_THIS_MUST_BE_DAILY_WEEKLY_MONTHLY_OR_YEARLY_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs10_WRONG_DECOUPAGE_BY_VALUE_THIS_MUST_BE_DAILY_WEEKLY_MONTHLY_OR_YEARLY_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs11_0_x2_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs11_0_x2_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs2_endingTime_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs2_endingTime_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs3_firstSessionOnly_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs3_firstSessionOnly_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs4_WE_ARE_CROSSING_TWO_DAY_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs4_WE_ARE_CROSSING_TWO_DAY_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs5_WE_SPEND_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs5_WE_SPEND_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs6_sec_in_day1_and_WE_SPEND_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs6_sec_in_day1_and_WE_SPEND_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs7_seconds_in_day2_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs7_seconds_in_day2_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs8_Ratio_day1_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs8_Ratio_day1_", resourceCulture);
            }
        }
        
        internal static string resDbLogging_cs9_day2_ {
            get {
                return ResourceManager.GetString("resDbLogging_cs9_day2_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs0_name_DbModelContainer_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs0_name_DbModelContainer_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs1_DbModelContainer_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs1_DbModelContainer_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs10_TopScores_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs10_TopScores_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs100_SpewEntry_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs100_SpewEntry_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs101_DbModel_SpewEntrySpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs101_DbModel_SpewEntrySpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs102_SpewEntry_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs102_SpewEntry_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs103_DbModel_SpewEntrySpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs103_DbModel_SpewEntrySpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs104_SpewEntry_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs104_SpewEntry_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs105_DbModel_SpewSessionExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs105_DbModel_SpewSessionExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs106_ExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs106_ExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs107_DbModel_SpewSessionExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs107_DbModel_SpewSessionExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs108_ExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs108_ExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs109_id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs109_id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs11_HourlyScores_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs11_HourlyScores_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs110_theDay_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs110_theDay_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs111_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs111_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs112_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs112_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs113_TheDay_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs113_TheDay_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs114_TheDay_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs114_TheDay_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs115_DbModel_TaskLogTaskLogEvent_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs115_DbModel_TaskLogTaskLogEvent_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs116_TaskLogEvent_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs116_TaskLogEvent_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs117_DbModel_TaskLogTaskLogEvent_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs117_DbModel_TaskLogTaskLogEvent_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs118_TaskLogEvent_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs118_TaskLogEvent_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs119_id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs119_id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs12_Players_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs12_Players_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs120_eventType_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs120_eventType_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs121_pomoDone_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs121_pomoDone_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs122_pomoLen_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs122_pomoLen_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs123_overRun_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs123_overRun_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs124_taskName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs124_taskName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs125_date_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs125_date_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs126_exeName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs126_exeName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs127_taskLogId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs127_taskLogId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs128_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs128_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs129_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs129_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs13_ExeIcons_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs13_ExeIcons_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs130_EventType_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs130_EventType_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs131_EventType_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs131_EventType_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs132_PomoDone_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs132_PomoDone_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs133_PomoDone_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs133_PomoDone_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs134_PomoLen_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs134_PomoLen_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs135_PomoLen_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs135_PomoLen_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs136_OverRun_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs136_OverRun_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs137_OverRun_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs137_OverRun_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs138_TaskName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs138_TaskName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs139_TaskName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs139_TaskName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs14_SpewEntries_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs14_SpewEntries_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs140_Date_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs140_Date_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs141_Date_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs141_Date_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs142_ExeName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs142_ExeName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs143_ExeName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs143_ExeName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs144_TaskLogId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs144_TaskLogId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs145_TaskLogId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs145_TaskLogId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs146_DbModel_TaskLogTaskLogEvent_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs146_DbModel_TaskLogTaskLogEvent_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs147_TaskLog_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs147_TaskLog_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs148_DbModel_TaskLogTaskLogEvent_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs148_DbModel_TaskLogTaskLogEvent_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs149_TaskLog_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs149_TaskLog_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs15_SpewSessions_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs15_SpewSessions_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs150_DbModel_TaskLogTaskLogEvent_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs150_DbModel_TaskLogTaskLogEvent_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs151_TaskLog_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs151_TaskLog_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs152_DbModel_TaskLogTaskLogEvent_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs152_DbModel_TaskLogTaskLogEvent_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs153_TaskLog_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs153_TaskLog_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs154_id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs154_id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs155_titleWin_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs155_titleWin_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs156_inFocus_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs156_inFocus_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs157_onMonitor_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs157_onMonitor_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs158_executableNameId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs158_executableNameId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs159_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs159_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs16_ExecutableNames_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs16_ExecutableNames_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs160_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs160_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs161_TitleWin_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs161_TitleWin_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs162_TitleWin_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs162_TitleWin_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs163_InFocus_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs163_InFocus_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs164_InFocus_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs164_InFocus_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs165_OnMonitor_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs165_OnMonitor_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs166_OnMonitor_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs166_OnMonitor_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs167_ExecutableNameId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs167_ExecutableNameId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs168_ExecutableNameId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs168_ExecutableNameId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs169_DbModel_ExecutableNameTitleWindow_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs169_DbModel_ExecutableNameTitleWindow_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs17_TitleWindows_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs17_TitleWindows_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs170_ExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs170_ExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs171_DbModel_ExecutableNameTitleWindow_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs171_DbModel_ExecutableNameTitleWindow_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs172_ExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs172_ExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs173_DbModel_ExecutableNameTitleWindow_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs173_DbModel_ExecutableNameTitleWindow_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs174_ExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs174_ExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs175_DbModel_ExecutableNameTitleWindow_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs175_DbModel_ExecutableNameTitleWindow_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs176_ExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs176_ExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs177_id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs177_id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs178_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs178_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs179_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs179_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs18_TaskLogs_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs18_TaskLogs_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs180_number1_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs180_number1_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs181_number1_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs181_number1_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs182_number2_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs182_number2_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs183_number2_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs183_number2_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs184_number3_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs184_number3_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs185_number3_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs185_number3_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs19_TaskLogEvents_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs19_TaskLogEvents_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs2_DbModelContainer_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs2_DbModelContainer_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs20_TopScores_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs20_TopScores_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs21_HourlyScores_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs21_HourlyScores_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs22_Players_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs22_Players_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs23_ExeIcons_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs23_ExeIcons_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs24_id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs24_id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs25_execName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs25_execName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs26_totalOnFocus_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs26_totalOnFocus_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs27_spewSessionId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs27_spewSessionId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs28_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs28_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs29_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs29_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs3_DbModelContainer_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs3_DbModelContainer_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs30_ExecName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs30_ExecName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs31_ExecName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs31_ExecName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs32_TotalOnFocus_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs32_TotalOnFocus_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs33_TotalOnFocus_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs33_TotalOnFocus_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs34_SpewSessionId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs34_SpewSessionId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs35_SpewSessionId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs35_SpewSessionId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs36_DbModel_SpewSessionExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs36_DbModel_SpewSessionExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs37_SpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs37_SpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs38_DbModel_SpewSessionExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs38_DbModel_SpewSessionExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs39_SpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs39_SpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs4_SpewEntries_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs4_SpewEntries_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs40_DbModel_SpewSessionExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs40_DbModel_SpewSessionExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs41_SpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs41_SpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs42_DbModel_SpewSessionExecutableName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs42_DbModel_SpewSessionExecutableName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs43_SpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs43_SpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs44_DbModel_ExecutableNameTitleWindow_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs44_DbModel_ExecutableNameTitleWindow_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs45_TitleWindow_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs45_TitleWindow_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs46_DbModel_ExecutableNameTitleWindow_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs46_DbModel_ExecutableNameTitleWindow_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs47_TitleWindow_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs47_TitleWindow_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs48_id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs48_id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs49_exeName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs49_exeName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs5_SpewSessions_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs5_SpewSessions_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs50_icon_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs50_icon_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs51_timeUpdate_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs51_timeUpdate_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs52_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs52_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs53_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs53_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs54_ExeName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs54_ExeName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs55_ExeName_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs55_ExeName_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs56_Icon_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs56_Icon_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs57_Icon_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs57_Icon_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs58_TimeUpdate_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs58_TimeUpdate_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs59_TimeUpdate_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs59_TimeUpdate_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs6_ExecutableNames_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs6_ExecutableNames_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs60_id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs60_id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs61_scoreDate_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs61_scoreDate_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs62_score_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs62_score_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs63_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs63_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs64_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs64_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs65_ScoreDate_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs65_ScoreDate_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs66_ScoreDate_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs66_ScoreDate_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs67_Score_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs67_Score_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs68_Score_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs68_Score_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs69_id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs69_id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs7_TitleWindows_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs7_TitleWindows_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs70_level_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs70_level_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs71_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs71_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs72_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs72_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs73_Level_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs73_Level_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs74_Level_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs74_Level_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs75_id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs75_id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs76_theDay_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs76_theDay_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs77_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs77_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs78_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs78_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs79_TheDay_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs79_TheDay_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs8_TaskLogs_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs8_TaskLogs_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs80_TheDay_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs80_TheDay_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs81_DbModel_SpewEntrySpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs81_DbModel_SpewEntrySpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs82_SpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs82_SpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs83_DbModel_SpewEntrySpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs83_DbModel_SpewEntrySpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs84_SpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs84_SpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs85_id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs85_id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs86_startingTime_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs86_startingTime_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs87_endingTime_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs87_endingTime_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs88_spewEntryId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs88_spewEntryId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs89_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs89_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs9_TaskLogEvents_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs9_TaskLogEvents_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs90_Id_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs90_Id_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs91_StartingTime_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs91_StartingTime_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs92_StartingTime_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs92_StartingTime_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs93_EndingTime_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs93_EndingTime_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs94_EndingTime_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs94_EndingTime_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs95_SpewEntryId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs95_SpewEntryId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs96_SpewEntryId_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs96_SpewEntryId_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs97_DbModel_SpewEntrySpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs97_DbModel_SpewEntrySpewSession_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs98_SpewEntry_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs98_SpewEntry_", resourceCulture);
            }
        }
        
        internal static string resDbModel_Designer_cs99_DbModel_SpewEntrySpewSession_ {
            get {
                return ResourceManager.GetString("resDbModel_Designer_cs99_DbModel_SpewEntrySpewSession_", resourceCulture);
            }
        }
        
        internal static string resEvilog_cs0_INFOR_ {
            get {
                return ResourceManager.GetString("resEvilog_cs0_INFOR_", resourceCulture);
            }
        }
        
        internal static string resEvilog_cs1_WARNI_ {
            get {
                return ResourceManager.GetString("resEvilog_cs1_WARNI_", resourceCulture);
            }
        }
        
        internal static string resEvilog_cs2_ERORR_ {
            get {
                return ResourceManager.GetString("resEvilog_cs2_ERORR_", resourceCulture);
            }
        }
        
        internal static string resEvilog_cs3_FATAL_ {
            get {
                return ResourceManager.GetString("resEvilog_cs3_FATAL_", resourceCulture);
            }
        }
        
        internal static string resEvilog_cs4_0_1_2_3_4_ {
            get {
                return ResourceManager.GetString("resEvilog_cs4_0_1_2_3_4_", resourceCulture);
            }
        }
        
        internal static string resEvilog_cs5_0_1_2_3_4_ {
            get {
                return ResourceManager.GetString("resEvilog_cs5_0_1_2_3_4_", resourceCulture);
            }
        }
        
        internal static string resFocusedWindowInfo_cs0_GET_ {
            get {
                return ResourceManager.GetString("resFocusedWindowInfo_cs0_GET_", resourceCulture);
            }
        }
        
        internal static string resFocusedWindowInfo_cs1_ {
            get {
                return ResourceManager.GetString("resFocusedWindowInfo_cs1_", resourceCulture);
            }
        }
        
        internal static string resFocusedWindowInfo_cs2_ {
            get {
                return ResourceManager.GetString("resFocusedWindowInfo_cs2_", resourceCulture);
            }
        }
        
        internal static string resFocusedWindowInfo_cs3_SET_THAT_ {
            get {
                return ResourceManager.GetString("resFocusedWindowInfo_cs3_SET_THAT_", resourceCulture);
            }
        }
        
        internal static string resFocusedWindowInfo_cs4_ {
            get {
                return ResourceManager.GetString("resFocusedWindowInfo_cs4_", resourceCulture);
            }
        }
        
        internal static string resFocusedWindowInfo_cs5_ {
            get {
                return ResourceManager.GetString("resFocusedWindowInfo_cs5_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs0_Working_On_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs0_Working_On_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs1_Small_Pause_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs1_Small_Pause_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs10_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs10_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs11_p_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs11_p_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs12_p_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs12_p_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs2_Long_Pause_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs2_Long_Pause_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs3_Cancel_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs3_Cancel_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs4_Stand_by_please_load_some_tasks_and_start_tracking_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs4_Stand_by_please_load_some_tasks_and_start_tracking_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs5_All_the_selected_tasks_are_now_complete_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs5_All_the_selected_tasks_are_now_complete_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs6_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs6_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs7_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs7_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs8_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs8_", resourceCulture);
            }
        }
        
        internal static string resGuiMsgHelper_cs9_ {
            get {
                return ResourceManager.GetString("resGuiMsgHelper_cs9_", resourceCulture);
            }
        }
        
        internal static string resHighScore_cs0_HighScore_NEW_FocusTime_Multiplier_ {
            get {
                return ResourceManager.GetString("resHighScore_cs0_HighScore_NEW_FocusTime_Multiplier_", resourceCulture);
            }
        }
        
        internal static string resHighScore_cs1_HighScore_NEW_TaskMultiplier_ {
            get {
                return ResourceManager.GetString("resHighScore_cs1_HighScore_NEW_TaskMultiplier_", resourceCulture);
            }
        }
        
        internal static string resHighScore_cs2_Hourly_Saving_ {
            get {
                return ResourceManager.GetString("resHighScore_cs2_Hourly_Saving_", resourceCulture);
            }
        }
        
        internal static string resHighScore_cs3_HighScore_Multiplier_0_FocusTimeSpanMultiplier_1__bonusEndTask_2_3_ {
            get {
                return ResourceManager.GetString("resHighScore_cs3_HighScore_Multiplier_0_FocusTimeSpanMultiplier_1__bonusEndTask_2_3_", resourceCulture);
            }
        }
        
        internal static string resHighScore_cs4_HighScore_Task_completed_ {
            get {
                return ResourceManager.GetString("resHighScore_cs4_HighScore_Task_completed_", resourceCulture);
            }
        }
        
        internal static string resHighScore_cs5_CurrentFocus_NULL_executableName_param_ {
            get {
                return ResourceManager.GetString("resHighScore_cs5_CurrentFocus_NULL_executableName_param_", resourceCulture);
            }
        }
        
        internal static string resIconCache_cs0_Asking_for_Database_Update_ {
            get {
                return ResourceManager.GetString("resIconCache_cs0_Asking_for_Database_Update_", resourceCulture);
            }
        }
        
        internal static string resIconManager_cs0_PauseIcon_ {
            get {
                return ResourceManager.GetString("resIconManager_cs0_PauseIcon_", resourceCulture);
            }
        }
        
        internal static string resIconManager_cs1_PlayIcon_ {
            get {
                return ResourceManager.GetString("resIconManager_cs1_PlayIcon_", resourceCulture);
            }
        }
        
        internal static string resIconManager_cs2_taskaccept_ {
            get {
                return ResourceManager.GetString("resIconManager_cs2_taskaccept_", resourceCulture);
            }
        }
        
        internal static string resIconManager_cs3_taskadd_ {
            get {
                return ResourceManager.GetString("resIconManager_cs3_taskadd_", resourceCulture);
            }
        }
        
        internal static string resIconManager_cs4_taskcancel_ {
            get {
                return ResourceManager.GetString("resIconManager_cs4_taskcancel_", resourceCulture);
            }
        }
        
        internal static string resIconManager_cs5_taskpause_ {
            get {
                return ResourceManager.GetString("resIconManager_cs5_taskpause_", resourceCulture);
            }
        }
        
        internal static string resIconManager_cs6_taskplay_ {
            get {
                return ResourceManager.GetString("resIconManager_cs6_taskplay_", resourceCulture);
            }
        }
        
        internal static string resIconManager_cs7_taskerror_ {
            get {
                return ResourceManager.GetString("resIconManager_cs7_taskerror_", resourceCulture);
            }
        }
        
        internal static string resIconManager_cs8_taskok_ {
            get {
                return ResourceManager.GetString("resIconManager_cs8_taskok_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs0_One_Day_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs0_One_Day_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs1_Three_Days_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs1_Three_Days_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs10_Three_Years_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs10_Three_Years_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs11_By_Days_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs11_By_Days_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs12_By_Weeks_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs12_By_Weeks_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs13_By_Months_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs13_By_Months_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs14_By_Years_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs14_By_Years_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs15_Start_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs15_Start_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs16_TimeSpanText_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs16_TimeSpanText_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs17_End_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs17_End_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs18_TimeSpanText_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs18_TimeSpanText_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs19_DecoupeBy_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs19_DecoupeBy_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs2_1_Week_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs2_1_Week_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs3_2_Weeks_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs3_2_Weeks_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs4_One_Month_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs4_One_Month_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs5_Two_Months_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs5_Two_Months_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs6_Three_Months_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs6_Three_Months_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs7_Six_Months_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs7_Six_Months_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs8_One_Year_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs8_One_Year_", resourceCulture);
            }
        }
        
        internal static string resLogSpewTimespanSetting_cs9_Two_Years_ {
            get {
                return ResourceManager.GetString("resLogSpewTimespanSetting_cs9_Two_Years_", resourceCulture);
            }
        }
        
        internal static string resLogsToDatabase_cs0_DATABASE_UPDATE_ {
            get {
                return ResourceManager.GetString("resLogsToDatabase_cs0_DATABASE_UPDATE_", resourceCulture);
            }
        }
        
        internal static string resMyTemplateSelector_cs0_DataTemplate_EntryType_is_ {
            get {
                return ResourceManager.GetString("resMyTemplateSelector_cs0_DataTemplate_EntryType_is_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs0_Cant_create_key_with_the_wininfo_there_is_a_problem_in_fetching_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs0_Cant_create_key_with_the_wininfo_there_is_a_problem_in_fetching_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs1_new_WinInfo_Num_Entry_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs1_new_WinInfo_Num_Entry_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs10_lParam_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs10_lParam_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs11_ShowNormal_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs11_ShowNormal_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs12_ShowMinimized_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs12_ShowMinimized_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs13_Show_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs13_Show_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs14_Current_Active_Windows_Title_0_Name_1_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs14_Current_Active_Windows_Title_0_Name_1_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs15_FUQN_error_in_getactivewindows_ex_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs15_FUQN_error_in_getactivewindows_ex_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs16_BING_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs16_BING_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs17_Polling_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs17_Polling_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs2_hWnd_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs2_hWnd_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs3_lParam_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs3_lParam_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs4_hWnd_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs4_hWnd_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs5_hWnd_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs5_hWnd_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs6_lpWindowText_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs6_lpWindowText_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs7_nMaxCount_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs7_nMaxCount_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs8_hDesktop_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs8_hDesktop_", resourceCulture);
            }
        }
        
        internal static string resNativeHandlerForWindows_cs9_lpEnumCallbackFunction_ {
            get {
                return ResourceManager.GetString("resNativeHandlerForWindows_cs9_lpEnumCallbackFunction_", resourceCulture);
            }
        }
        
        internal static string resPomoActivity_cs0_Cant_add_task_to_this_activity_because_the_taskname_is_null_taskname_uid_ {
            get {
                return ResourceManager.GetString("resPomoActivity_cs0_Cant_add_task_to_this_activity_because_the_taskname_is_null_taskname_uid_", resourceCulture);
            }
        }
        
        internal static string resPomoActivity_cs1_Activity_Name_ {
            get {
                return ResourceManager.GetString("resPomoActivity_cs1_Activity_Name_", resourceCulture);
            }
        }
        
        internal static string resPomoActivity_cs2_Tasklist_Count_ {
            get {
                return ResourceManager.GetString("resPomoActivity_cs2_Tasklist_Count_", resourceCulture);
            }
        }
        
        internal static string resPomoActivity_cs3_UID_ {
            get {
                return ResourceManager.GetString("resPomoActivity_cs3_UID_", resourceCulture);
            }
        }
        
        internal static string resPomoActivity_cs4_Tracked_ {
            get {
                return ResourceManager.GetString("resPomoActivity_cs4_Tracked_", resourceCulture);
            }
        }
        
        internal static string resPomoActivity_cs5_n_ {
            get {
                return ResourceManager.GetString("resPomoActivity_cs5_n_", resourceCulture);
            }
        }
        
        internal static string resPomoActivity_cs6_t_ {
            get {
                return ResourceManager.GetString("resPomoActivity_cs6_t_", resourceCulture);
            }
        }
        
        internal static string resPomoActivity_cs7_n_ {
            get {
                return ResourceManager.GetString("resPomoActivity_cs7_n_", resourceCulture);
            }
        }
        
        internal static string resPomoTask_cs0_L_ {
            get {
                return ResourceManager.GetString("resPomoTask_cs0_L_", resourceCulture);
            }
        }
        
        internal static string resPomoTask_cs1_27f5efeb_7c77_4454_bb0f_ab1909aa4039_ {
            get {
                return ResourceManager.GetString("resPomoTask_cs1_27f5efeb_7c77_4454_bb0f_ab1909aa4039_", resourceCulture);
            }
        }
        
        internal static string resPomoTask_cs2_Task_Name_ {
            get {
                return ResourceManager.GetString("resPomoTask_cs2_Task_Name_", resourceCulture);
            }
        }
        
        internal static string resPomoTask_cs3_done_ {
            get {
                return ResourceManager.GetString("resPomoTask_cs3_done_", resourceCulture);
            }
        }
        
        internal static string resPomoTask_cs4_length_ {
            get {
                return ResourceManager.GetString("resPomoTask_cs4_length_", resourceCulture);
            }
        }
        
        internal static string resPomoTask_cs5_selected_ {
            get {
                return ResourceManager.GetString("resPomoTask_cs5_selected_", resourceCulture);
            }
        }
        
        internal static string resPomoTask_cs6_UID_ {
            get {
                return ResourceManager.GetString("resPomoTask_cs6_UID_", resourceCulture);
            }
        }
        
        internal static string resPomoTask_cs7_Priority_ {
            get {
                return ResourceManager.GetString("resPomoTask_cs7_Priority_", resourceCulture);
            }
        }
        
        internal static string resPomoTask_cs8_Time_ {
            get {
                return ResourceManager.GetString("resPomoTask_cs8_Time_", resourceCulture);
            }
        }
        
        internal static string resPomoTask_cs9_ {
            get {
                return ResourceManager.GetString("resPomoTask_cs9_", resourceCulture);
            }
        }
        
        internal static string resPomoTimer_cs0_TIMER_INIT_ {
            get {
                return ResourceManager.GetString("resPomoTimer_cs0_TIMER_INIT_", resourceCulture);
            }
        }
        
        internal static string resPomoTimer_cs1_TIMER_START_ {
            get {
                return ResourceManager.GetString("resPomoTimer_cs1_TIMER_START_", resourceCulture);
            }
        }
        
        internal static string resPomoTimer_cs2_No_Timer_setup_cant_start_ {
            get {
                return ResourceManager.GetString("resPomoTimer_cs2_No_Timer_setup_cant_start_", resourceCulture);
            }
        }
        
        internal static string resPomoTimer_cs3_TIMER_STOOOOP_ {
            get {
                return ResourceManager.GetString("resPomoTimer_cs3_TIMER_STOOOOP_", resourceCulture);
            }
        }
        
        internal static string resPomoTimer_cs4_No_Timer_setup_cant_stop_ {
            get {
                return ResourceManager.GetString("resPomoTimer_cs4_No_Timer_setup_cant_stop_", resourceCulture);
            }
        }
        
        internal static string resPomoTimer_cs5_TIC_TAC_PomoTimer_TICK_MinuteLeft_ {
            get {
                return ResourceManager.GetString("resPomoTimer_cs5_TIC_TAC_PomoTimer_TICK_MinuteLeft_", resourceCulture);
            }
        }
        
        internal static string resPomoTimer_cs6_TIMER_TIMEOUT_we_reset_all_and_stop_ {
            get {
                return ResourceManager.GetString("resPomoTimer_cs6_TIMER_TIMEOUT_we_reset_all_and_stop_", resourceCulture);
            }
        }
        
        internal static string resProgParameters_cs0_seriousdb_sdf_ {
            get {
                return ResourceManager.GetString("resProgParameters_cs0_seriousdb_sdf_", resourceCulture);
            }
        }
        
        internal static string resProgParameters_cs1_spew_xml_ {
            get {
                return ResourceManager.GetString("resProgParameters_cs1_spew_xml_", resourceCulture);
            }
        }
        
        internal static string resProgParameters_cs2_Pomodoro_xml_ {
            get {
                return ResourceManager.GetString("resProgParameters_cs2_Pomodoro_xml_", resourceCulture);
            }
        }
        
        internal static string resProgParameters_cs3_sound_ {
            get {
                return ResourceManager.GetString("resProgParameters_cs3_sound_", resourceCulture);
            }
        }
        
        internal static string resProgParameters_cs4_ {
            get {
                return ResourceManager.GetString("resProgParameters_cs4_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs0_System_Data_SqlServerCe_4_0_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs0_System_Data_SqlServerCe_4_0_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs1_C_Users_root_Documents_MyDb400_sdf_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs1_C_Users_root_Documents_MyDb400_sdf_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs10_exec2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs10_exec2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs11_title1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs11_title1_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs12_exec2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs12_exec2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs13_title2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs13_title2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs14_exec2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs14_exec2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs15_exec__ {
            get {
                return ResourceManager.GetString("resSampleDB_cs15_exec__", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs16_title_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs16_title_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs17_exec__ {
            get {
                return ResourceManager.GetString("resSampleDB_cs17_exec__", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs18_title1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs18_title1_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs19_exec__ {
            get {
                return ResourceManager.GetString("resSampleDB_cs19_exec__", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs2_AdventureWorks_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs2_AdventureWorks_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs20_title2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs20_title2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs21_exec__ {
            get {
                return ResourceManager.GetString("resSampleDB_cs21_exec__", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs22_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs22_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs23_exec1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs23_exec1_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs24_title1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs24_title1_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs25_exec1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs25_exec1_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs26_title2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs26_title2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs27_exec1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs27_exec1_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs28_exec2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs28_exec2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs29_title1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs29_title1_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs3_res_DbModel_csdl_res_DbModel_ssdl_res_DbModel_msl_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs3_res_DbModel_csdl_res_DbModel_ssdl_res_DbModel_msl_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs30_exec2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs30_exec2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs31_title2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs31_title2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs32_exec2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs32_exec2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs33_day_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs33_day_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs34_dayscore_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs34_dayscore_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs35_totalscore_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs35_totalscore_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs4_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs4_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs5_exec1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs5_exec1_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs6_title1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs6_title1_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs7_exec1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs7_exec1_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs8_title2_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs8_title2_", resourceCulture);
            }
        }
        
        internal static string resSampleDB_cs9_exec1_ {
            get {
                return ResourceManager.GetString("resSampleDB_cs9_exec1_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs0_filter_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs0_filter_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs1_rule_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs1_rule_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs10_Cant_parse_attribute_scaleperiod_in_spew_xml_config_file_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs10_Cant_parse_attribute_scaleperiod_in_spew_xml_config_file_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs11_spew_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs11_spew_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs12_filter_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs12_filter_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs13_exename_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs13_exename_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs14_title_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs14_title_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs15_allowedmin_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs15_allowedmin_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs16_scaleperiod_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs16_scaleperiod_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs2_exename_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs2_exename_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs3_title_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs3_title_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs4_No_Title_nor_Exename_cant_construct_any_rules_from_that_d00d_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs4_No_Title_nor_Exename_cant_construct_any_rules_from_that_d00d_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs5_allowedmin_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs5_allowedmin_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs6_Cant_parse_allowedmin_attribute_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs6_Cant_parse_allowedmin_attribute_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs7_Cant_parse_attribute_allowedmin_in_spew_xml_config_file_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs7_Cant_parse_attribute_allowedmin_in_spew_xml_config_file_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs8_scaleperiod_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs8_scaleperiod_", resourceCulture);
            }
        }
        
        internal static string resSpewFileManager_cs9_Cant_parse_scaleperiod_ {
            get {
                return ResourceManager.GetString("resSpewFileManager_cs9_Cant_parse_scaleperiod_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs0_The_date_entered_is_incorect_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs0_The_date_entered_is_incorect_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs1_Cant_parse_the_date_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs1_Cant_parse_the_date_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs10_execname_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs10_execname_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs11_filterexec_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs11_filterexec_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs12_title_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs12_title_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs13_filterTitle_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs13_filterTitle_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs14_SPEWINNNNNNNNNNNNNGGGGGGGGGGGGGGGGGGGG_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs14_SPEWINNNNNNNNNNNNNGGGGGGGGGGGGGGGGGGGG_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs2_Cant_parse_this_field_it_is_empty_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs2_Cant_parse_this_field_it_is_empty_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs3_The_field_should_be_fill_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs3_The_field_should_be_fill_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs4_Invalid_regular_expression_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs4_Invalid_regular_expression_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs5_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs5_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs6_allowed_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs6_allowed_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs7_cycletime_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs7_cycletime_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs8_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs8_", resourceCulture);
            }
        }
        
        internal static string resSpewFilter_cs9_ {
            get {
                return ResourceManager.GetString("resSpewFilter_cs9_", resourceCulture);
            }
        }
        
        internal static string resSpewMonitor_cs0_ {
            get {
                return ResourceManager.GetString("resSpewMonitor_cs0_", resourceCulture);
            }
        }
        
        internal static string resSpewMonitor_cs1_WINDOWS_EN_MASS_ {
            get {
                return ResourceManager.GetString("resSpewMonitor_cs1_WINDOWS_EN_MASS_", resourceCulture);
            }
        }
        
        internal static string resSpewMonitor_cs2_ {
            get {
                return ResourceManager.GetString("resSpewMonitor_cs2_", resourceCulture);
            }
        }
        
        internal static string resSpewMonitor_cs3_ {
            get {
                return ResourceManager.GetString("resSpewMonitor_cs3_", resourceCulture);
            }
        }
        
        internal static string resStaticRegex_cs0_s_s_ {
            get {
                return ResourceManager.GetString("resStaticRegex_cs0_s_s_", resourceCulture);
            }
        }
        
        internal static string resTaskLogging_cs0_ {
            get {
                return ResourceManager.GetString("resTaskLogging_cs0_", resourceCulture);
            }
        }
        
        internal static string resTaskLogging_cs1_ {
            get {
                return ResourceManager.GetString("resTaskLogging_cs1_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs0_TaskTracking_constructed_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs0_TaskTracking_constructed_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs1_Current_PomoTask_is_Empty_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs1_Current_PomoTask_is_Empty_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs10_Small_Break_time_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs10_Small_Break_time_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs11_TASKTRACKER_Small_Break_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs11_TASKTRACKER_Small_Break_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs12_Tasktracker_KILLED_IN_SMALL_PAUSE_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs12_Tasktracker_KILLED_IN_SMALL_PAUSE_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs13_TASKTRACKER_Long_Break_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs13_TASKTRACKER_Long_Break_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs14_Tasktracker_KILLED_IN_LooonG_PAUSE_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs14_Tasktracker_KILLED_IN_LooonG_PAUSE_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs15_TaskTracker_KILLED_we_dont_even_start_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs15_TaskTracker_KILLED_we_dont_even_start_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs16_timeout_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs16_timeout_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs17_TaskTracker_KILLED_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs17_TaskTracker_KILLED_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs18_TASKTRACKER_Task_Interupted_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs18_TASKTRACKER_Task_Interupted_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs19_TASKTRACKER_got_Resume_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs19_TASKTRACKER_got_Resume_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs2_Starting_Task_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs2_Starting_Task_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs3_WE_FIRST_STOP_ALL_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs3_WE_FIRST_STOP_ALL_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs4_WE_STOP_ALL_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs4_WE_STOP_ALL_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs5_Ask_User_GUI_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs5_Ask_User_GUI_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs6_Ask_User_is_Done_with_it_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs6_Ask_User_is_Done_with_it_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs7_No_More_Task_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs7_No_More_Task_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs8_TotalPomoStarted_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs8_TotalPomoStarted_", resourceCulture);
            }
        }
        
        internal static string resTaskTracker_cs9_cycle_modulo_ {
            get {
                return ResourceManager.GetString("resTaskTracker_cs9_cycle_modulo_", resourceCulture);
            }
        }
        
        internal static string resTitleConverter_cs0_ {
            get {
                return ResourceManager.GetString("resTitleConverter_cs0_", resourceCulture);
            }
        }
        
        internal static string resTitleConverter_cs1_ {
            get {
                return ResourceManager.GetString("resTitleConverter_cs1_", resourceCulture);
            }
        }
        
        internal static string resTitleConverter_cs2_ {
            get {
                return ResourceManager.GetString("resTitleConverter_cs2_", resourceCulture);
            }
        }
        
        internal static string resTitleConverter_cs3_ {
            get {
                return ResourceManager.GetString("resTitleConverter_cs3_", resourceCulture);
            }
        }
        
        internal static string resTodoDataStructure_cs0_UID_IS_NULL_ {
            get {
                return ResourceManager.GetString("resTodoDataStructure_cs0_UID_IS_NULL_", resourceCulture);
            }
        }
        
        internal static string resTodoDataStructure_cs1_Delete_Todo_ {
            get {
                return ResourceManager.GetString("resTodoDataStructure_cs1_Delete_Todo_", resourceCulture);
            }
        }
        
        internal static string resTodoDataStructure_cs2_UpdateTask_we_found_our_task_entry_at_0_1_task_2_ {
            get {
                return ResourceManager.GetString("resTodoDataStructure_cs2_UpdateTask_we_found_our_task_entry_at_0_1_task_2_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs0_activity_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs0_activity_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs1_name_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs1_name_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs10_date_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs10_date_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs11_uid_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs11_uid_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs12_Storage_START_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs12_Storage_START_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs13_pomo_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs13_pomo_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs14_activity_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs14_activity_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs15_name_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs15_name_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs16_uid_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs16_uid_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs17_tracked_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs17_tracked_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs18_task_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs18_task_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs19_name_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs19_name_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs2_uid_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs2_uid_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs20_pomolen_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs20_pomolen_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs21_pomodone_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs21_pomodone_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs22_uid_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs22_uid_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs23_selected_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs23_selected_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs24_date_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs24_date_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs25_priority_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs25_priority_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs26_Pomodoro_xml_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs26_Pomodoro_xml_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs27_Storage_STOP_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs27_Storage_STOP_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs3_tracked_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs3_tracked_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs4_task_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs4_task_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs5_name_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs5_name_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs6_pomodone_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs6_pomodone_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs7_pomolen_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs7_pomolen_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs8_selected_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs8_selected_", resourceCulture);
            }
        }
        
        internal static string resTodoStorage_cs9_priority_ {
            get {
                return ResourceManager.GetString("resTodoStorage_cs9_priority_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs0_s_s_ {
            get {
                return ResourceManager.GetString("resTodoView_cs0_s_s_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs1_s_ {
            get {
                return ResourceManager.GetString("resTodoView_cs1_s_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs10_LOST_KEYBOARD_FOCUS_SAVING_ {
            get {
                return ResourceManager.GetString("resTodoView_cs10_LOST_KEYBOARD_FOCUS_SAVING_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs11_OFFSET_ {
            get {
                return ResourceManager.GetString("resTodoView_cs11_OFFSET_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs12_SET_CARRET_TEXTPOINTER_ {
            get {
                return ResourceManager.GetString("resTodoView_cs12_SET_CARRET_TEXTPOINTER_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs13_END_SAVING_END_ {
            get {
                return ResourceManager.GetString("resTodoView_cs13_END_SAVING_END_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs14_ACTIVITY_ {
            get {
                return ResourceManager.GetString("resTodoView_cs14_ACTIVITY_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs15_UID_ {
            get {
                return ResourceManager.GetString("resTodoView_cs15_UID_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs16_TASK_PARENT_ActivityName_ {
            get {
                return ResourceManager.GetString("resTodoView_cs16_TASK_PARENT_ActivityName_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs17_UID_ {
            get {
                return ResourceManager.GetString("resTodoView_cs17_UID_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs18_NO_INFO_TAG_ {
            get {
                return ResourceManager.GetString("resTodoView_cs18_NO_INFO_TAG_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs19_Run_Text_ {
            get {
                return ResourceManager.GetString("resTodoView_cs19_Run_Text_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs2_A_Z_s_s_d_p_d_p_s_ {
            get {
                return ResourceManager.GetString("resTodoView_cs2_A_Z_s_s_d_p_d_p_s_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs20_IS_A_COPY_source_of_COPY_UID_ {
            get {
                return ResourceManager.GetString("resTodoView_cs20_IS_A_COPY_source_of_COPY_UID_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs21_NEW_UID_ {
            get {
                return ResourceManager.GetString("resTodoView_cs21_NEW_UID_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs22_KEY_RETURN_INSERT_NEW_PARAGRAPH_AND_SET_THE_SHIT_UP_ {
            get {
                return ResourceManager.GetString("resTodoView_cs22_KEY_RETURN_INSERT_NEW_PARAGRAPH_AND_SET_THE_SHIT_UP_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs23_ {
            get {
                return ResourceManager.GetString("resTodoView_cs23_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs24_ {
            get {
                return ResourceManager.GetString("resTodoView_cs24_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs25_ {
            get {
                return ResourceManager.GetString("resTodoView_cs25_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs26_p_ {
            get {
                return ResourceManager.GetString("resTodoView_cs26_p_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs27_p_ {
            get {
                return ResourceManager.GetString("resTodoView_cs27_p_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs28_ {
            get {
                return ResourceManager.GetString("resTodoView_cs28_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs29_ {
            get {
                return ResourceManager.GetString("resTodoView_cs29_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs3_s_d_p_d_p_s_ {
            get {
                return ResourceManager.GetString("resTodoView_cs3_s_d_p_d_p_s_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs30_p_ {
            get {
                return ResourceManager.GetString("resTodoView_cs30_p_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs31_p_ {
            get {
                return ResourceManager.GetString("resTodoView_cs31_p_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs32_BrushMsZuneBg_ {
            get {
                return ResourceManager.GetString("resTodoView_cs32_BrushMsZuneBg_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs33_ {
            get {
                return ResourceManager.GetString("resTodoView_cs33_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs34_Activity_ {
            get {
                return ResourceManager.GetString("resTodoView_cs34_Activity_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs35_UID_ {
            get {
                return ResourceManager.GetString("resTodoView_cs35_UID_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs36_n_ {
            get {
                return ResourceManager.GetString("resTodoView_cs36_n_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs37_tTask_ {
            get {
                return ResourceManager.GetString("resTodoView_cs37_tTask_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs38_UID_ {
            get {
                return ResourceManager.GetString("resTodoView_cs38_UID_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs39_n_ {
            get {
                return ResourceManager.GetString("resTodoView_cs39_n_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs4_A_Z_ {
            get {
                return ResourceManager.GetString("resTodoView_cs4_A_Z_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs40_n_ {
            get {
                return ResourceManager.GetString("resTodoView_cs40_n_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs41_n_n_n_LIST_n_ {
            get {
                return ResourceManager.GetString("resTodoView_cs41_n_n_n_LIST_n_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs42_n_LIST_n_n_ {
            get {
                return ResourceManager.GetString("resTodoView_cs42_n_LIST_n_n_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs43_UPDATE_old_Activity_ {
            get {
                return ResourceManager.GetString("resTodoView_cs43_UPDATE_old_Activity_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs44_New_ {
            get {
                return ResourceManager.GetString("resTodoView_cs44_New_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs45_PARSED_TASK_FROM_VIEW_ {
            get {
                return ResourceManager.GetString("resTodoView_cs45_PARSED_TASK_FROM_VIEW_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs46_UPDATE_Task_ {
            get {
                return ResourceManager.GetString("resTodoView_cs46_UPDATE_Task_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs47_MERGING_ {
            get {
                return ResourceManager.GetString("resTodoView_cs47_MERGING_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs48_DONE_ {
            get {
                return ResourceManager.GetString("resTodoView_cs48_DONE_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs49_MouseSelectTask_Run_UID_ {
            get {
                return ResourceManager.GetString("resTodoView_cs49_MouseSelectTask_Run_UID_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs5_BrushZenText_ {
            get {
                return ResourceManager.GetString("resTodoView_cs5_BrushZenText_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs50_DUMP_UID_ {
            get {
                return ResourceManager.GetString("resTodoView_cs50_DUMP_UID_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs51_TXT_ {
            get {
                return ResourceManager.GetString("resTodoView_cs51_TXT_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs6_SPACE_ENTER_MARK_ACTIVITY_ {
            get {
                return ResourceManager.GetString("resTodoView_cs6_SPACE_ENTER_MARK_ACTIVITY_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs7_UID_ {
            get {
                return ResourceManager.GetString("resTodoView_cs7_UID_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs8_UID_NOT_FOUND_DAMNIT_ {
            get {
                return ResourceManager.GetString("resTodoView_cs8_UID_NOT_FOUND_DAMNIT_", resourceCulture);
            }
        }
        
        internal static string resTodoView_cs9_BACK_DEL_UNMARK_ACTIVITY_ {
            get {
                return ResourceManager.GetString("resTodoView_cs9_BACK_DEL_UNMARK_ACTIVITY_", resourceCulture);
            }
        }
        
        internal static string resTreeWinInfo_cs0_Icon_ {
            get {
                return ResourceManager.GetString("resTreeWinInfo_cs0_Icon_", resourceCulture);
            }
        }
        
        internal static string resTreeWinInfo_cs1_RootExecName_ {
            get {
                return ResourceManager.GetString("resTreeWinInfo_cs1_RootExecName_", resourceCulture);
            }
        }
        
        internal static string resTreeWinInfo_cs2_WinChildEntry_ {
            get {
                return ResourceManager.GetString("resTreeWinInfo_cs2_WinChildEntry_", resourceCulture);
            }
        }
        
        internal static string resTreeWinInfo_cs3_EntryType_ {
            get {
                return ResourceManager.GetString("resTreeWinInfo_cs3_EntryType_", resourceCulture);
            }
        }
        
        internal static string resTreeWinInfo_cs4_WHO_SET_ME_ {
            get {
                return ResourceManager.GetString("resTreeWinInfo_cs4_WHO_SET_ME_", resourceCulture);
            }
        }
        
        internal static string resTreeWinInfo_cs5_share_of_ {
            get {
                return ResourceManager.GetString("resTreeWinInfo_cs5_share_of_", resourceCulture);
            }
        }
        
        internal static string resTreeWinInfo_cs6_over_ {
            get {
                return ResourceManager.GetString("resTreeWinInfo_cs6_over_", resourceCulture);
            }
        }
        
        internal static string resTreeWinInfo_cs7_child_ {
            get {
                return ResourceManager.GetString("resTreeWinInfo_cs7_child_", resourceCulture);
            }
        }
        
        internal static string resTripleMessage_cs0_Message1_ {
            get {
                return ResourceManager.GetString("resTripleMessage_cs0_Message1_", resourceCulture);
            }
        }
        
        internal static string resTripleMessage_cs1_Message2_ {
            get {
                return ResourceManager.GetString("resTripleMessage_cs1_Message2_", resourceCulture);
            }
        }
        
        internal static string resTripleMessage_cs2_Message3_ {
            get {
                return ResourceManager.GetString("resTripleMessage_cs2_Message3_", resourceCulture);
            }
        }
        
        internal static string resUserAwayAndSoundWatcher_cs0_We_going_away_ {
            get {
                return ResourceManager.GetString("resUserAwayAndSoundWatcher_cs0_We_going_away_", resourceCulture);
            }
        }
        
        internal static string resUserAwayAndSoundWatcher_cs1_We_going_sleepy_ {
            get {
                return ResourceManager.GetString("resUserAwayAndSoundWatcher_cs1_We_going_sleepy_", resourceCulture);
            }
        }
        
        internal static string resUserPreference_cs0_Wrong_TaskTracker_Pomo_state_ {
            get {
                return ResourceManager.GetString("resUserPreference_cs0_Wrong_TaskTracker_Pomo_state_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs0_Creating_User_Data_Directory_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs0_Creating_User_Data_Directory_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs1_User_Data_Directory_Exsist_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs1_User_Data_Directory_Exsist_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs10_is_not_here_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs10_is_not_here_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs11_Cant_find_source_template_of_the_database_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs11_Cant_find_source_template_of_the_database_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs12_No_database_copyed_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs12_No_database_copyed_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs13_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs13_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs14_DATABASE_ALREADY_THERE_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs14_DATABASE_ALREADY_THERE_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs15_SpewFile_Copy_Src_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs15_SpewFile_Copy_Src_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs16_Dst_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs16_Dst_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs17_Spew_Config_File_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs17_Spew_Config_File_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs18_is_not_here_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs18_is_not_here_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs19_Cant_find_source_template_for_spew_config_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs19_Cant_find_source_template_for_spew_config_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs2_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs2_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs20_No_spew_file_copyed_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs20_No_spew_file_copyed_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs21_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs21_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs22_SPEW_FILE_IS_ALREADY_THERE_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs22_SPEW_FILE_IS_ALREADY_THERE_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs23_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs23_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs24_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs24_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs25_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs25_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs26_System_Data_SqlServerCe_4_0_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs26_System_Data_SqlServerCe_4_0_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs27_Database_File_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs27_Database_File_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs28_Database_File_does_not_exsist_Fatal_Error_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs28_Database_File_does_not_exsist_Fatal_Error_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs29_FATAL_ERROR_Cant_find_database_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs29_FATAL_ERROR_Cant_find_database_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs3_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs3_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs30_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs30_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs31_res_DbModel_csdl_res_DbModel_ssdl_res_DbModel_msl_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs31_res_DbModel_csdl_res_DbModel_ssdl_res_DbModel_msl_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs32_Connection_String_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs32_Connection_String_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs33_seriousd_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs33_seriousd_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs4_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs4_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs5_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs5_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs6_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs6_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs7_Database_Copy_Src_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs7_Database_Copy_Src_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs8_Dst_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs8_Dst_", resourceCulture);
            }
        }
        
        internal static string resUserStuff_cs9_Database_File_ {
            get {
                return ResourceManager.GetString("resUserStuff_cs9_Database_File_", resourceCulture);
            }
        }
    }
}
