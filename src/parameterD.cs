/// <summary>
/// Static lookup tables of numbers and display text. The static constructor fills them once, before
/// the first use of any field. Each table is built in a local array and assigned to its public
/// field only at the end. The fields hand out the arrays themselves, so a write into one is seen by
/// every later reader.
/// </summary>
public static class parameterD
{
    /// <summary>
    /// 49 entries, so valid indexes are 0 to 48; index 49 or above throws IndexOutOfRangeException.
    /// </summary>
    public static int[] exps;
    /// <summary>
    /// 5 entries: 2, 4, 6, 8, 12.
    /// </summary>
    public static int[] jobSkillSolar;
    /// <summary>
    /// 9 entries, the same length as jobSkillLunaHit, so one index reads both tables.
    /// </summary>
    public static float[] jobSkillLuna;
    public static int[] jobSkillLunaHit;
    /// <summary>
    /// 5 entries, each exactly half the jobSkillSolar entry at the same index, e.g. index 4 gives 6
    /// against 12.
    /// </summary>
    public static int[] jobSkillStar;
    /// <summary>
    /// 22 entries; each string opens with a bracketed number equal to its own index and uses \n for
    /// line breaks when shown.
    /// </summary>
    public static string[] fortuneEffect;

    /// <summary>
    /// 19 entries, each a bracketed title, then \n and a description.
    /// </summary>
    public static string[] SkillData;

    /// <summary>
    /// 18 entries; index 17 is an empty string.
    /// </summary>
    public static string[] EnchantmentExplane;

    /// <summary>
    /// Each of these four tables has as many entries as its name's number, except
    /// skillRequestKizuna, which has 10.
    /// </summary>
    public static int[] skillRequest10;
    public static int[] skillRequest9;
    public static int[] skillRequest5;
    public static int[] skillRequestKizuna;

    /// <summary>
    /// Lengths differ: QuestLisa and QuestChiya 8, QuestSyaro 7, QuestChino 9, QuestWitch 5, so
    /// each needs its own bounds check.
    /// </summary>
    public static string[] QuestLisa;
    public static string[] QuestChiya;
    public static string[] QuestSyaro;
    public static string[] QuestChino;
    public static string[] QuestWitch;

    static parameterD()
    {
        int[] expsTable = new int[49];
        // The step between entries grows: +200 up to index 3 (1600), +400 to index 6 (2800), +500
        // to index 10 (4800), +700 to index 16 (9000), then +1000 per index.
        expsTable[0] = 1000;
        expsTable[1] = 1200;
        expsTable[2] = 1400;
        expsTable[3] = 1600;
        expsTable[4] = 2000;
        expsTable[5] = 2400;
        expsTable[6] = 2800;
        expsTable[7] = 3300;
        expsTable[8] = 3800;
        expsTable[9] = 4300;
        expsTable[10] = 4800;
        expsTable[11] = 5500;
        expsTable[12] = 6200;
        expsTable[13] = 6900;
        expsTable[14] = 7600;
        expsTable[15] = 8300;
        expsTable[16] = 9000;
        expsTable[17] = 10000;
        expsTable[18] = 11000;
        expsTable[19] = 12000;
        expsTable[20] = 13000;
        expsTable[21] = 14000;
        expsTable[22] = 15000;
        expsTable[23] = 16000;
        expsTable[24] = 17000;
        expsTable[25] = 18000;
        expsTable[26] = 19000;
        expsTable[27] = 20000;
        expsTable[28] = 21000;
        expsTable[29] = 22000;
        expsTable[30] = 23000;
        expsTable[31] = 24000;
        expsTable[32] = 25000;
        expsTable[33] = 26000;
        expsTable[34] = 27000;
        expsTable[35] = 28000;
        expsTable[36] = 29000;
        expsTable[37] = 30000;
        expsTable[38] = 31000;
        expsTable[39] = 32000;
        expsTable[40] = 33000;
        expsTable[41] = 34000;
        expsTable[42] = 35000;
        expsTable[43] = 36000;
        // The +1000 steps end at index 43 (36000); index 44 jumps by 4000 and index 45 by 10000.
        expsTable[44] = 40000;
        expsTable[45] = 50000;
        // Indexes 45 to 48 repeat 50000, so the value stops growing for the last four entries.
        expsTable[46] = 50000;
        expsTable[47] = 50000;
        expsTable[48] = 50000;
        int[] jobSkillSolarTable = new int[5];
        jobSkillSolarTable[0] = 2;
        jobSkillSolarTable[1] = 4;
        jobSkillSolarTable[2] = 6;
        jobSkillSolarTable[3] = 8;
        jobSkillSolarTable[4] = 12;
        float[] jobSkillLunaTable = new float[9];
        // 0.7 at indexes 0 and 1, 0.9 from 2 to 7, and 1 only at index 8.
        jobSkillLunaTable[0] = 0.7f;
        jobSkillLunaTable[1] = 0.7f;
        jobSkillLunaTable[2] = 0.9f;
        jobSkillLunaTable[3] = 0.9f;
        jobSkillLunaTable[4] = 0.9f;
        jobSkillLunaTable[5] = 0.9f;
        jobSkillLunaTable[6] = 0.9f;
        jobSkillLunaTable[7] = 0.9f;
        jobSkillLunaTable[8] = 1f;
        int[] jobSkillLunaHitTable = new int[9];
        // Entry i holds i + 1, e.g. index 0 gives 1 and index 8 gives 9.
        jobSkillLunaHitTable[0] = 1;
        jobSkillLunaHitTable[1] = 2;
        jobSkillLunaHitTable[2] = 3;
        jobSkillLunaHitTable[3] = 4;
        jobSkillLunaHitTable[4] = 5;
        jobSkillLunaHitTable[5] = 6;
        jobSkillLunaHitTable[6] = 7;
        jobSkillLunaHitTable[7] = 8;
        jobSkillLunaHitTable[8] = 9;
        int[] jobSkillStarTable = new int[5];
        jobSkillStarTable[0] = 1;
        jobSkillStarTable[1] = 2;
        jobSkillStarTable[2] = 3;
        jobSkillStarTable[3] = 4;
        jobSkillStarTable[4] = 6;
        // The constructor fills every index from 0 to 21, so no entry stays null.
        string[] fortuneEffectTable = new string[22];
        fortuneEffectTable[0] = "[0.ココア]\n何もおこらない";
        fortuneEffectTable[1] = "[1.カップセット]\nハートが満タン、\n次のカードを2枚捨てる";
        fortuneEffectTable[2] = "[2.チヤ]\nチヤとの好感度が１上昇、\n固定好感度が１上昇、\n次のカードを３枚捨てる。";
        fortuneEffectTable[3] = "[3.和菓子]\n星、月、太陽-50、\nハートが満タン";
        fortuneEffectTable[4] = "[4.黒ウサギ]\n星、月、太陽-20ポイント";
        fortuneEffectTable[5] = "[5.カフェ]\nミニゲームで点数を2倍入手";
        fortuneEffectTable[6] = "[6.シャロ]\nシャロとの好感度が１上昇、\n固定好感度が１上昇、\n次のカードを３枚捨てる。";
        fortuneEffectTable[7] = "[7.ジュニア]\n全てのキャラクターとの好感度＋3上昇、\n次のカードを2枚捨てる";
        fortuneEffectTable[8] = "[8.リサ]\nリサとの好感度が１上昇、\n固定好感度が１上昇、\n次のカードを３枚捨てる。";
        fortuneEffectTable[9] = "[9.小説家]\n学力ポイントが満タン、\n次のカードを5枚捨てる。";
        fortuneEffectTable[10] = "[10.ジュニア]\n星、月、太陽＋100、\nハートが満タン、\n次のカードを5枚捨てる。";
        fortuneEffectTable[11] = "[11.シスター]\n衣装の回復には\nもう少し時間が必要です（＋5日）。";
        fortuneEffectTable[12] = "[12.白ウサギ]\n学力ポイント＋1000、\n次のカードを捨てる。";
        fortuneEffectTable[13] = "[13.時の魔女]\n1日前に戻って\n学力ポイントが満タン。";
        fortuneEffectTable[14] = "[14.チノ]\nチノとの好感度が１上昇、\n固定好感度が１上昇、\n次のカードを３枚捨てる。";
        fortuneEffectTable[15] = "[15.壊れたボタン]\n星、月、太陽、ハートが満タン、\n次のカードを3枚捨てる";
        fortuneEffectTable[16] = "[16.雨の日]\nNPCから\n太陽、月、星を入手出来ません\n衣装の回復には\nもう少し時間が必要です（＋8日）";
        fortuneEffectTable[17] = "[17.星]\n星が満タン";
        fortuneEffectTable[18] = "[18.月]\n月が満タン";
        fortuneEffectTable[19] = "[19.太陽]\n太陽が満タン";
        fortuneEffectTable[20] = "[20.灰色ウサギ]\n全てのキャラクターとの好感度が＋6上昇、\n次のカードを2枚捨てる";
        fortuneEffectTable[21] = "[21.街]\n星、月と太陽が満タン";
        // The constructor fills every index from 0 to 18.
        string[] skillDataTable = new string[19];
        skillDataTable[0] = "[太陽の知識]\nレベル1つ上がる事に太陽の最大値が10上がる。";
        skillDataTable[1] = "[星の知識]\nレベルが1つ上がる事に星の最大値が10上がる。";
        skillDataTable[2] = "[月の知識]\nレベルが1つ上がる事に月の最大値が10上がる。";
        skillDataTable[3] = "[強い絆]\nレベルが1つ上がる事にスキルポイントの最大値が10上がる。";
        skillDataTable[4] = "[暖かいハート]\nレベルが1つ上がる事にハードの最大値が30上がる。";
        skillDataTable[5] = "[眩しい太陽]\nレベルが1つ上がる事に太陽の効果が２上がる。";
        skillDataTable[6] = "[優雅な月]\nレベルが1つ上がる事に月の効果が2上がる。";
        skillDataTable[7] = "[麗しい星]\nレベルが1つ上がる事に星の効果が2上がる。";
        skillDataTable[8] = "[街の知識]\nマップ解放。";
        skillDataTable[9] = "[宝探しの直感]\nシストポイントを見つけやすい上にクリアするとボーナスも多く貰える。";
        skillDataTable[10] = "[カンバセーション]\nレベルが1つ上がる事に、NPCと会話を交わすとボーナスとして星、太陽、月のそれぞれを２つずつ入手。";
        skillDataTable[11] = "[アルバイト][太陽]\n2倍の太陽の効果の威力があるカードを貰える";
        skillDataTable[12] = "[アルバイト][月]\n半分の月の効果の威力があるカードを貰える";
        skillDataTable[13] = "[アルバイト][星]\n星の数だけに効果が変わるカードを貰える、試験の際、星の問題効果が増加します。";
        skillDataTable[14] = "[アルバイト][街]\n同じタグに対して効果があるカードを貰える";
        skillDataTable[15] = "[アルバイト][ティーカップセット]\n同じタグに対して効果があるカードを貰える";
        skillDataTable[16] = "[アルバイト][コーヒー]\n同じタグに対して効果があるカードを貰える";
        skillDataTable[17] = "[Legend][Dear My Sister]\n何かいい事がおこりそう！！";
        skillDataTable[18] = "[Legend][WAKE UP]\n夢幻回廊を解く";
        string[] enchantmentExplaneTable = new string[18];
        // Indexes 0 to 16 hold text; index 17 is set to empty rather than left null.
        enchantmentExplaneTable[0] = "洗いの必要はありません。";
        enchantmentExplaneTable[1] = "太陽の効果＋";
        enchantmentExplaneTable[2] = "月の効果＋";
        enchantmentExplaneTable[3] = "星の効果＋";
        enchantmentExplaneTable[4] = "釣りの捕獲量が上がります";
        enchantmentExplaneTable[5] = "アルバイトでポイントが増加します。";
        enchantmentExplaneTable[6] = "試験で得点が増加します。";
        enchantmentExplaneTable[7] = "射的ボーナス＋";
        enchantmentExplaneTable[8] = "魚救いボーナス＋";
        enchantmentExplaneTable[9] = "虫を採集しやすくなります";
        enchantmentExplaneTable[10] = "ハート回復";
        enchantmentExplaneTable[11] = "太陽回復";
        enchantmentExplaneTable[12] = "月回復";
        enchantmentExplaneTable[13] = "星回復";
        enchantmentExplaneTable[14] = "学力ボーナス＋";
        enchantmentExplaneTable[15] = "シンデレラの祝福";
        enchantmentExplaneTable[16] = "服に洗濯する必要の日数を減る";
        enchantmentExplaneTable[17] = string.Empty;
        // Indexes 0 and 1 are both 5, then the values rise to 100, which repeats at indexes 8 and
        // 9.
        int[] skillRequest10Table = new int[10];
        skillRequest10Table[0] = 5;
        skillRequest10Table[1] = 5;
        skillRequest10Table[2] = 10;
        skillRequest10Table[3] = 20;
        skillRequest10Table[4] = 30;
        skillRequest10Table[5] = 50;
        skillRequest10Table[6] = 70;
        skillRequest10Table[7] = 90;
        skillRequest10Table[8] = 100;
        skillRequest10Table[9] = 100;
        // The values never fall, running from 5 at indexes 0 and 1 to 100 at index 8.
        int[] skillRequest9Table = new int[9];
        skillRequest9Table[0] = 5;
        skillRequest9Table[1] = 5;
        skillRequest9Table[2] = 20;
        skillRequest9Table[3] = 30;
        skillRequest9Table[4] = 40;
        skillRequest9Table[5] = 50;
        skillRequest9Table[6] = 80;
        skillRequest9Table[7] = 90;
        skillRequest9Table[8] = 100;
        int[] skillRequest5Table = new int[5];
        // Every entry is larger than the one before, from 10 to 80.
        skillRequest5Table[0] = 10;
        skillRequest5Table[1] = 20;
        skillRequest5Table[2] = 40;
        skillRequest5Table[3] = 70;
        skillRequest5Table[4] = 80;
        int[] skillRequestKizunaTable = new int[10];
        // The values climb by 10 from 40 to 100 at index 6.
        skillRequestKizunaTable[0] = 40;
        skillRequestKizunaTable[1] = 50;
        skillRequestKizunaTable[2] = 60;
        skillRequestKizunaTable[3] = 70;
        skillRequestKizunaTable[4] = 80;
        skillRequestKizunaTable[5] = 90;
        skillRequestKizunaTable[6] = 100;
        // After the peak at index 6 the values fall back to 5 for indexes 7 to 9, so the table is
        // not sorted.
        skillRequestKizunaTable[7] = 5;
        skillRequestKizunaTable[8] = 5;
        skillRequestKizunaTable[9] = 5;
        string[] questLisaTable = new string[8];
        // In entries 0 to 6 the bracketed number is one more than the index; the last entry has a
        // different bracketed heading.
        questLisaTable[0] = "[1.リサとチノ]\nリサは裕福な家庭の子よね？どうしたら彼女と話せるのかな？誰かと会話を5回交わそう。\n\n通りすがりのNPCをタップして星、月、太陽ポイントそして経験値も獲得しましょう。";
        questLisaTable[1] = "[2.大きな声を出そう]\nこの店の仕事は難しくはない。チノのお店でアルバイトをしよう。\n\n店は川通りにあります。（ハートが100必要）";
        questLisaTable[2] = "[3.小学校]\nリサはあそこにいるの？何をしているの？\n\n周囲の人と20回会話をしましょう";
        questLisaTable[3] = "[4.水着]\n泳ぎに行こう！プールへ向かいましょう。（プールの解放には街の知識Lv.4ガ必要）\n\n※このクエストで服を2着獲得します。空があるか確認してから進みましょう。（服の最大限所持数は13）";
        questLisaTable[4] = "[5.ラテアート]\nリサはとても器用。今日は何をするのかな？ハート満タンでエンチャントしましょう。\n\n一日終了時にハートが満タンの際ボタンが現れます。";
        questLisaTable[5] = "[6.人形]\nリサがチノにプレゼントをしたと聞いたけど、何かな？\n\nチノから好感度を20を獲得しましょう。";
        questLisaTable[6] = "[7.合宿]\nリサは私達を家に招待してくれた。キャンプに行こう。\n\nマップの友達のページでキャンプの予約を入れられるよ。翌日には出発しますが、全員の好感度が5以上必要です。不足した場合は中止になります。";
        questLisaTable[7] = "[最終クエスト、リサの1日]\nリサは不安そうな表情をしている。何があったのか確かめよう。\n\n街の人たちと30回会話をした後、コブルストーン小路でリサに話しかけましょう。";
        string[] questChiyaTable = new string[8];
        // The same numbering holds: index 0 is headed 1 and index 7 carries the final heading.
        questChiyaTable[0] = "[1.魔女の店]\nクラスメイトのチヤはお淑やかな女の子、仲良くなりたいな。チヤから好感度を5を獲得。\n\n彼女は高校の最上階にいるよ。ハートのアイコンをクリックしてチヤと仲良ししましょう。";
        questChiyaTable[1] = "[2.メニューの名づけ]\nどうしてチヤはメニューの名前は変わっているの？暖かいハートのスキルをLv4まで上げる。\n\n1日の行動が増えます。";
        questChiyaTable[2] = "[3.雑誌の取材]\n今日は試験日、でもチヤは嬉しそう。何かあったのかな？\n試験は学校か図書館で行えます（100ハートが必要）。\n\n学力ポイント足りないなら、アルバイトなどの活動ができません。";
        questChiyaTable[3] = "[4.食事の間の間食]\nチヤのお店に新しいメニューが出ました。\n\nチヤの店で1000ゴールド使いましょう。";
        questChiyaTable[4] = "[5.体育祭前]\n学園祭が日に日に迫っているけど、その前に大事な試験がある。\n\n試験を受けてランクAを取りましょう。";
        questChiyaTable[5] = "[6.ロイヤル校からの支援]\nシャロとリサのクラスが学園祭の準備を手伝ってくれる事になった！\n\nリサかシャロから好感度を10獲得しよう。";
        questChiyaTable[6] = "[7.マラソン]\n街中を散歩するのは名案ね。ん…？！あれはチヤ？\n\n街をぶらぶらしましょう。マップを10回出入りしましょう。";
        questChiyaTable[7] = "[最終クエスト．体育祭]\nスポーツの日が来た。思いっきり楽しもう。\n\n高校に行う学園祭に参加してから、高校でチヤと話しましょう。";
        string[] questSyaroTable = new string[7];
        // Seven entries, so index 6 is both the last and the final-heading entry.
        questSyaroTable[0] = "[1．リサ]\n怖がっているウサギを放そう！\n\n木組みの小道でウサギを4羽見つける\nウサギはコストなしでも星、月、太陽を入手できます。";
        questSyaroTable[1] = "[2．チラシ配り1]\nシャロの新しい仕事は街でチラシを配りだけど、どこにいるの？\n\n街の知識をLv.3まであげましょう。街の知識が広がると行き先も増えます。";
        questSyaroTable[2] = "[3．楽しいアルバイト]\nシャロはどこ？いつも街のあちこちにいるよね。\n\n街の知識をLv.6まで上げましょう。";
        questSyaroTable[3] = "[4．毎月]\nシャロは毎日働いているけど、大丈夫かしら？\n\nアルバイトでランクBを取りましょう。";
        questSyaroTable[4] = "[5．チラシ配り2]\nシャロはチラシを配っていた。\n\nアルバイトで2回ランクAを取りましょう。\n※このクエストはエンチャント無しでは達成が難しくなります";
        questSyaroTable[5] = "[6．ダンスパーティ]\nシャロは大丈夫かな？悲しそうな表情をしていた、元気付けてあげる為に話しかけよう！\n\nシャロから好感度を20獲得しよう。";
        questSyaroTable[6] = "[最終クエスト．シンデレラ]\nシャロの為に何かしよう！バイトで10000ゴールド稼げたら公園にいるシャロに話しかけましょう。";
        string[] questChinoTable = new string[9];
        // Nine entries; index 8 carries the final heading.
        questChinoTable[0] = "[1．高校]\nここが私の通う学校できっとチノも好きになる。高校に行ってみよう\n\n高校では試験を受ける事で達成ポイントを稼げますが、スキルを習得しないで試験を受けるのは得策ではありません。";
        questChinoTable[1] = "[2．ロイヤル高校]\nうーん…私の通う学校とはちがう。アルバイトのコーヒースキルをLv3.まで上げるとアルバイトまたは試験がやり易くなります。";
        questChinoTable[2] = "[3．寝坊]\nしまった！今日は朝寝坊。強い絆のスキルをLv．1まで上げるとスキルポイントの上限が増えます。スキルによっては最大値より多く必要になります。";
        questChinoTable[3] = "[4．愛おしい姉さんも寝坊]\nやっちゃった！今日も寝坊。\n\n強い絆をLv.3まであげましょう。";
        questChinoTable[4] = "[5．制服]\n1人で部屋を片付けるのは大変だ、誰かに助けを求めよう。\n\nチノから好感度を30獲得しよう。";
        questChinoTable[5] = "[6．入試試験]\n最近、チノとリサは仲がいい…？\n\nリサから好感度を20獲得しよう。";
        questChinoTable[6] = "[7．勉強]\nチノは普段図書館で勉強していたけど、今は家で勉強をしているの。\n\n試験で4000学力ポイントを獲得しよう。";
        questChinoTable[7] = "[8．夜の梟]\n試験が迫ってきてチノはしっかり勉強をしている。\n\n試験で5000学力ポイントを獲得しよう。";
        questChinoTable[8] = "[最終クエスト．試験の日]\n今日は入試試験、チノは受かる！彼女を待っている間にウサギ達と遊ぼう。\n\nウサギ達を10回触ったら、川通りにいるチノに話しかけましょう。";
        string[] questWitchTable = new string[5];
        // Five entries; index 4 carries the ending heading.
        questWitchTable[0] = "[1．明るい人]\nお母さんが怪しい？周囲から答えを見つけよう。街の人に10回話しかけましょう。[注意]次のクエストでアルバイトが必要になるかもしれないので学力を保ちましょう。";
        questWitchTable[1] = "[2．素敵]\n街がいつも通りじゃない、でもそんな街が好き。街を周りましてマップを10回出入りしましょう。[注意]次のクエストでアルバイトが必要になるかもしれないので学力を保ちましょう。";
        questWitchTable[2] = "[3．温まる気持ち]\n今日チヤのお店で新しいメニューが出た。行ってみよう。チヤの店で3000ゴールドまで買いましょう。";
        questWitchTable[3] = "[4．姉宛ての手紙]\n昔このゲームを友達や姉さんと一緒に遊んだ事を覚えている…姉さん？シストを終らせましょう。*クエストの最中で学力が足りなくてもシストのアイコンに触れられます。";
        questWitchTable[4] = "[エンディング．ヘブンガーデン]\nスキルのWakeUpを開放して、ヘブンガーデンで母と会いましょう。\n\n*このクエストで物語りを進めると服を2着入手するので、空きがあるか確認しましょう。服の最大所持数は13";
        // Assigned only after every local table is filled, so each field points at a complete
        // array.
        exps = expsTable;
        jobSkillSolar = jobSkillSolarTable;
        jobSkillLuna = jobSkillLunaTable;
        jobSkillLunaHit = jobSkillLunaHitTable;
        jobSkillStar = jobSkillStarTable;
        fortuneEffect = fortuneEffectTable;
        SkillData = skillDataTable;
        EnchantmentExplane = enchantmentExplaneTable;
        skillRequest10 = skillRequest10Table;
        skillRequest9 = skillRequest9Table;
        skillRequest5 = skillRequest5Table;
        skillRequestKizuna = skillRequestKizunaTable;
        QuestLisa = questLisaTable;
        QuestChiya = questChiyaTable;
        QuestSyaro = questSyaroTable;
        QuestChino = questChinoTable;
        QuestWitch = questWitchTable;
    }
}
