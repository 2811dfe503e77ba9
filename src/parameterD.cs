/// <summary>
/// Game tables filled once by the static constructor. This class never writes them again after
/// that, so every reader gets the same arrays.
/// </summary>
public static class parameterD
{
    /// <summary>
    /// Holds 49 entries, so valid indexes are 0 to 48. Any other index throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static int[] exps;
    public static int[] jobSkillSolar;
    /// <summary>
    /// Has 9 entries, the same count as jobSkillLunaHit, so one index reads both.
    /// </summary>
    public static float[] jobSkillLuna;
    public static int[] jobSkillLunaHit;
    public static int[] jobSkillStar;
    /// <summary>
    /// Each text starts with its own index in brackets, so position 5 begins "[5.". Inserting or
    /// removing an entry puts every later label out of step.
    /// </summary>
    public static string[] fortuneEffect;

    public static string[] SkillData;

    public static string[] EnchantmentExplane;

    /// <summary>
    /// Each length matches the number in its name: skillRequest10 has 10 entries, skillRequest9 has
    /// 9 and skillRequest5 has 5.
    /// </summary>
    public static int[] skillRequest10;
    public static int[] skillRequest9;
    public static int[] skillRequest5;
    /// <summary>
    /// Has 10 entries, the same length as skillRequest10.
    /// </summary>
    public static int[] skillRequestKizuna;

    /// <summary>
    /// Each list is in quest order, and its last entry is the final quest. The lengths in field
    /// order are 8, 8, 7, 9 and 5.
    /// </summary>
    public static string[] QuestLisa;
    public static string[] QuestChiya;
    public static string[] QuestSyaro;
    public static string[] QuestChino;
    public static string[] QuestWitch;

    /// <summary>
    /// Runs once, before the first use of any member. Each table is built in a local and copied to
    /// the fields only at the end. If anything fails partway, no field is set and every later use
    /// throws TypeInitializationException.
    /// </summary>
    static parameterD()
    {
        // Values never decrease. They rise by 200, then 400, then 500 up to index 10, by 700 up to
        // index 16, and by 1000 up to index 43. Index 44 is 40000 and the last four are 50000. For
        // example, index 10 reads 4800 and index 17 reads 10000.
        int[] nums = new int[49];
        nums[0] = 1000;
        nums[1] = 1200;
        nums[2] = 1400;
        nums[3] = 1600;
        nums[4] = 2000;
        nums[5] = 2400;
        nums[6] = 2800;
        nums[7] = 3300;
        nums[8] = 3800;
        nums[9] = 4300;
        nums[10] = 4800;
        nums[11] = 5500;
        nums[12] = 6200;
        nums[13] = 6900;
        nums[14] = 7600;
        nums[15] = 8300;
        nums[16] = 9000;
        nums[17] = 10000;
        nums[18] = 11000;
        nums[19] = 12000;
        nums[20] = 13000;
        nums[21] = 14000;
        nums[22] = 15000;
        nums[23] = 16000;
        nums[24] = 17000;
        nums[25] = 18000;
        nums[26] = 19000;
        nums[27] = 20000;
        nums[28] = 21000;
        nums[29] = 22000;
        nums[30] = 23000;
        nums[31] = 24000;
        nums[32] = 25000;
        nums[33] = 26000;
        nums[34] = 27000;
        nums[35] = 28000;
        nums[36] = 29000;
        nums[37] = 30000;
        nums[38] = 31000;
        nums[39] = 32000;
        nums[40] = 33000;
        nums[41] = 34000;
        nums[42] = 35000;
        nums[43] = 36000;
        nums[44] = 40000;
        nums[45] = 50000;
        nums[46] = 50000;
        nums[47] = 50000;
        nums[48] = 50000;
        int[] numArray = new int[5];
        numArray[0] = 2;
        numArray[1] = 4;
        numArray[2] = 6;
        numArray[3] = 8;
        numArray[4] = 12;
        // The factor is 0.7 at indexes 0 and 1, 0.9 at indexes 2 to 7, and 1 at index 8.
        float[] single = new float[9];
        single[0] = 0.7f;
        single[1] = 0.7f;
        single[2] = 0.9f;
        single[3] = 0.9f;
        single[4] = 0.9f;
        single[5] = 0.9f;
        single[6] = 0.9f;
        single[7] = 0.9f;
        single[8] = 1f;
        int[] numArray1 = new int[9];
        numArray1[0] = 1;
        numArray1[1] = 2;
        numArray1[2] = 3;
        numArray1[3] = 4;
        numArray1[4] = 5;
        numArray1[5] = 6;
        numArray1[6] = 7;
        numArray1[7] = 8;
        numArray1[8] = 9;
        int[] numArray2 = new int[5];
        numArray2[0] = 1;
        numArray2[1] = 2;
        numArray2[2] = 3;
        numArray2[3] = 4;
        numArray2[4] = 6;
        // Each text is a bracketed title, then the effect text after a \n break.
        string[] strArrays = new string[22];
        strArrays[0] = "[0.ココア]\n何もおこらない";
        strArrays[1] = "[1.カップセット]\nハートが満タン、\n次のカードを2枚捨てる";
        strArrays[2] = "[2.チヤ]\nチヤとの好感度が１上昇、\n固定好感度が１上昇、\n次のカードを３枚捨てる。";
        strArrays[3] = "[3.和菓子]\n星、月、太陽-50、\nハートが満タン";
        strArrays[4] = "[4.黒ウサギ]\n星、月、太陽-20ポイント";
        strArrays[5] = "[5.カフェ]\nミニゲームで点数を2倍入手";
        strArrays[6] = "[6.シャロ]\nシャロとの好感度が１上昇、\n固定好感度が１上昇、\n次のカードを３枚捨てる。";
        strArrays[7] = "[7.ジュニア]\n全てのキャラクターとの好感度＋3上昇、\n次のカードを2枚捨てる";
        strArrays[8] = "[8.リサ]\nリサとの好感度が１上昇、\n固定好感度が１上昇、\n次のカードを３枚捨てる。";
        strArrays[9] = "[9.小説家]\n学力ポイントが満タン、\n次のカードを5枚捨てる。";
        strArrays[10] = "[10.ジュニア]\n星、月、太陽＋100、\nハートが満タン、\n次のカードを5枚捨てる。";
        strArrays[11] = "[11.シスター]\n衣装の回復には\nもう少し時間が必要です（＋5日）。";
        strArrays[12] = "[12.白ウサギ]\n学力ポイント＋1000、\n次のカードを捨てる。";
        strArrays[13] = "[13.時の魔女]\n1日前に戻って\n学力ポイントが満タン。";
        strArrays[14] = "[14.チノ]\nチノとの好感度が１上昇、\n固定好感度が１上昇、\n次のカードを３枚捨てる。";
        strArrays[15] = "[15.壊れたボタン]\n星、月、太陽、ハートが満タン、\n次のカードを3枚捨てる";
        strArrays[16] = "[16.雨の日]\nNPCから\n太陽、月、星を入手出来ません\n衣装の回復には\nもう少し時間が必要です（＋8日）";
        strArrays[17] = "[17.星]\n星が満タン";
        strArrays[18] = "[18.月]\n月が満タン";
        strArrays[19] = "[19.太陽]\n太陽が満タン";
        strArrays[20] = "[20.灰色ウサギ]\n全てのキャラクターとの好感度が＋6上昇、\n次のカードを2枚捨てる";
        strArrays[21] = "[21.街]\n星、月と太陽が満タン";
        string[] strArrays1 = new string[19];
        strArrays1[0] = "[太陽の知識]\nレベル1つ上がる事に太陽の最大値が10上がる。";
        strArrays1[1] = "[星の知識]\nレベルが1つ上がる事に星の最大値が10上がる。";
        strArrays1[2] = "[月の知識]\nレベルが1つ上がる事に月の最大値が10上がる。";
        strArrays1[3] = "[強い絆]\nレベルが1つ上がる事にスキルポイントの最大値が10上がる。";
        strArrays1[4] = "[暖かいハート]\nレベルが1つ上がる事にハードの最大値が30上がる。";
        strArrays1[5] = "[眩しい太陽]\nレベルが1つ上がる事に太陽の効果が２上がる。";
        strArrays1[6] = "[優雅な月]\nレベルが1つ上がる事に月の効果が2上がる。";
        strArrays1[7] = "[麗しい星]\nレベルが1つ上がる事に星の効果が2上がる。";
        strArrays1[8] = "[街の知識]\nマップ解放。";
        strArrays1[9] = "[宝探しの直感]\nシストポイントを見つけやすい上にクリアするとボーナスも多く貰える。";
        strArrays1[10] = "[カンバセーション]\nレベルが1つ上がる事に、NPCと会話を交わすとボーナスとして星、太陽、月のそれぞれを２つずつ入手。";
        strArrays1[11] = "[アルバイト][太陽]\n2倍の太陽の効果の威力があるカードを貰える";
        strArrays1[12] = "[アルバイト][月]\n半分の月の効果の威力があるカードを貰える";
        strArrays1[13] = "[アルバイト][星]\n星の数だけに効果が変わるカードを貰える、試験の際、星の問題効果が増加します。";
        strArrays1[14] = "[アルバイト][街]\n同じタグに対して効果があるカードを貰える";
        strArrays1[15] = "[アルバイト][ティーカップセット]\n同じタグに対して効果があるカードを貰える";
        strArrays1[16] = "[アルバイト][コーヒー]\n同じタグに対して効果があるカードを貰える";
        strArrays1[17] = "[Legend][Dear My Sister]\n何かいい事がおこりそう！！";
        strArrays1[18] = "[Legend][WAKE UP]\n夢幻回廊を解く";
        string[] strArrays2 = new string[18];
        strArrays2[0] = "洗いの必要はありません。";
        strArrays2[1] = "太陽の効果＋";
        strArrays2[2] = "月の効果＋";
        strArrays2[3] = "星の効果＋";
        strArrays2[4] = "釣りの捕獲量が上がります";
        strArrays2[5] = "アルバイトでポイントが増加します。";
        strArrays2[6] = "試験で得点が増加します。";
        strArrays2[7] = "射的ボーナス＋";
        strArrays2[8] = "魚救いボーナス＋";
        strArrays2[9] = "虫を採集しやすくなります";
        strArrays2[10] = "ハート回復";
        strArrays2[11] = "太陽回復";
        strArrays2[12] = "月回復";
        strArrays2[13] = "星回復";
        strArrays2[14] = "学力ボーナス＋";
        strArrays2[15] = "シンデレラの祝福";
        strArrays2[16] = "服に洗濯する必要の日数を減る";
        strArrays2[17] = string.Empty;
        int[] numArray3 = new int[10];
        numArray3[0] = 5;
        numArray3[1] = 5;
        numArray3[2] = 10;
        numArray3[3] = 20;
        numArray3[4] = 30;
        numArray3[5] = 50;
        numArray3[6] = 70;
        numArray3[7] = 90;
        numArray3[8] = 100;
        numArray3[9] = 100;
        int[] numArray4 = new int[9];
        numArray4[0] = 5;
        numArray4[1] = 5;
        numArray4[2] = 20;
        numArray4[3] = 30;
        numArray4[4] = 40;
        numArray4[5] = 50;
        numArray4[6] = 80;
        numArray4[7] = 90;
        numArray4[8] = 100;
        int[] numArray5 = new int[5];
        numArray5[0] = 10;
        numArray5[1] = 20;
        numArray5[2] = 40;
        numArray5[3] = 70;
        numArray5[4] = 80;
        int[] numArray6 = new int[10];
        numArray6[0] = 40;
        numArray6[1] = 50;
        numArray6[2] = 60;
        numArray6[3] = 70;
        numArray6[4] = 80;
        numArray6[5] = 90;
        numArray6[6] = 100;
        numArray6[7] = 5;
        numArray6[8] = 5;
        numArray6[9] = 5;
        // The number in each quest title is one more than its index, so index 0 is titled "[1.".
        // Only the last entry of each list has a final-quest or ending title instead.
        string[] strArrays3 = new string[8];
        strArrays3[0] = "[1.リサとチノ]\nリサは裕福な家庭の子よね？どうしたら彼女と話せるのかな？誰かと会話を5回交わそう。\n\n通りすがりのNPCをタップして星、月、太陽ポイントそして経験値も獲得しましょう。";
        strArrays3[1] = "[2.大きな声を出そう]\nこの店の仕事は難しくはない。チノのお店でアルバイトをしよう。\n\n店は川通りにあります。（ハートが100必要）";
        strArrays3[2] = "[3.小学校]\nリサはあそこにいるの？何をしているの？\n\n周囲の人と20回会話をしましょう";
        strArrays3[3] = "[4.水着]\n泳ぎに行こう！プールへ向かいましょう。（プールの解放には街の知識Lv.4ガ必要）\n\n※このクエストで服を2着獲得します。空があるか確認してから進みましょう。（服の最大限所持数は13）";
        strArrays3[4] = "[5.ラテアート]\nリサはとても器用。今日は何をするのかな？ハート満タンでエンチャントしましょう。\n\n一日終了時にハートが満タンの際ボタンが現れます。";
        strArrays3[5] = "[6.人形]\nリサがチノにプレゼントをしたと聞いたけど、何かな？\n\nチノから好感度を20を獲得しましょう。";
        strArrays3[6] = "[7.合宿]\nリサは私達を家に招待してくれた。キャンプに行こう。\n\nマップの友達のページでキャンプの予約を入れられるよ。翌日には出発しますが、全員の好感度が5以上必要です。不足した場合は中止になります。";
        strArrays3[7] = "[最終クエスト、リサの1日]\nリサは不安そうな表情をしている。何があったのか確かめよう。\n\n街の人たちと30回会話をした後、コブルストーン小路でリサに話しかけましょう。";
        string[] strArrays4 = new string[8];
        strArrays4[0] = "[1.魔女の店]\nクラスメイトのチヤはお淑やかな女の子、仲良くなりたいな。チヤから好感度を5を獲得。\n\n彼女は高校の最上階にいるよ。ハートのアイコンをクリックしてチヤと仲良ししましょう。";
        strArrays4[1] = "[2.メニューの名づけ]\nどうしてチヤはメニューの名前は変わっているの？暖かいハートのスキルをLv4まで上げる。\n\n1日の行動が増えます。";
        strArrays4[2] = "[3.雑誌の取材]\n今日は試験日、でもチヤは嬉しそう。何かあったのかな？\n試験は学校か図書館で行えます（100ハートが必要）。\n\n学力ポイント足りないなら、アルバイトなどの活動ができません。";
        strArrays4[3] = "[4.食事の間の間食]\nチヤのお店に新しいメニューが出ました。\n\nチヤの店で1000ゴールド使いましょう。";
        strArrays4[4] = "[5.体育祭前]\n学園祭が日に日に迫っているけど、その前に大事な試験がある。\n\n試験を受けてランクAを取りましょう。";
        strArrays4[5] = "[6.ロイヤル校からの支援]\nシャロとリサのクラスが学園祭の準備を手伝ってくれる事になった！\n\nリサかシャロから好感度を10獲得しよう。";
        strArrays4[6] = "[7.マラソン]\n街中を散歩するのは名案ね。ん…？！あれはチヤ？\n\n街をぶらぶらしましょう。マップを10回出入りしましょう。";
        strArrays4[7] = "[最終クエスト．体育祭]\nスポーツの日が来た。思いっきり楽しもう。\n\n高校に行う学園祭に参加してから、高校でチヤと話しましょう。";
        string[] strArrays5 = new string[7];
        strArrays5[0] = "[1．リサ]\n怖がっているウサギを放そう！\n\n木組みの小道でウサギを4羽見つける\nウサギはコストなしでも星、月、太陽を入手できます。";
        strArrays5[1] = "[2．チラシ配り1]\nシャロの新しい仕事は街でチラシを配りだけど、どこにいるの？\n\n街の知識をLv.3まであげましょう。街の知識が広がると行き先も増えます。";
        strArrays5[2] = "[3．楽しいアルバイト]\nシャロはどこ？いつも街のあちこちにいるよね。\n\n街の知識をLv.6まで上げましょう。";
        strArrays5[3] = "[4．毎月]\nシャロは毎日働いているけど、大丈夫かしら？\n\nアルバイトでランクBを取りましょう。";
        strArrays5[4] = "[5．チラシ配り2]\nシャロはチラシを配っていた。\n\nアルバイトで2回ランクAを取りましょう。\n※このクエストはエンチャント無しでは達成が難しくなります";
        strArrays5[5] = "[6．ダンスパーティ]\nシャロは大丈夫かな？悲しそうな表情をしていた、元気付けてあげる為に話しかけよう！\n\nシャロから好感度を20獲得しよう。";
        strArrays5[6] = "[最終クエスト．シンデレラ]\nシャロの為に何かしよう！バイトで10000ゴールド稼げたら公園にいるシャロに話しかけましょう。";
        string[] strArrays6 = new string[9];
        strArrays6[0] = "[1．高校]\nここが私の通う学校できっとチノも好きになる。高校に行ってみよう\n\n高校では試験を受ける事で達成ポイントを稼げますが、スキルを習得しないで試験を受けるのは得策ではありません。";
        strArrays6[1] = "[2．ロイヤル高校]\nうーん…私の通う学校とはちがう。アルバイトのコーヒースキルをLv3.まで上げるとアルバイトまたは試験がやり易くなります。";
        strArrays6[2] = "[3．寝坊]\nしまった！今日は朝寝坊。強い絆のスキルをLv．1まで上げるとスキルポイントの上限が増えます。スキルによっては最大値より多く必要になります。";
        strArrays6[3] = "[4．愛おしい姉さんも寝坊]\nやっちゃった！今日も寝坊。\n\n強い絆をLv.3まであげましょう。";
        strArrays6[4] = "[5．制服]\n1人で部屋を片付けるのは大変だ、誰かに助けを求めよう。\n\nチノから好感度を30獲得しよう。";
        strArrays6[5] = "[6．入試試験]\n最近、チノとリサは仲がいい…？\n\nリサから好感度を20獲得しよう。";
        strArrays6[6] = "[7．勉強]\nチノは普段図書館で勉強していたけど、今は家で勉強をしているの。\n\n試験で4000学力ポイントを獲得しよう。";
        strArrays6[7] = "[8．夜の梟]\n試験が迫ってきてチノはしっかり勉強をしている。\n\n試験で5000学力ポイントを獲得しよう。";
        strArrays6[8] = "[最終クエスト．試験の日]\n今日は入試試験、チノは受かる！彼女を待っている間にウサギ達と遊ぼう。\n\nウサギ達を10回触ったら、川通りにいるチノに話しかけましょう。";
        string[] strArrays7 = new string[5];
        strArrays7[0] = "[1．明るい人]\nお母さんが怪しい？周囲から答えを見つけよう。街の人に10回話しかけましょう。[注意]次のクエストでアルバイトが必要になるかもしれないので学力を保ちましょう。";
        strArrays7[1] = "[2．素敵]\n街がいつも通りじゃない、でもそんな街が好き。街を周りましてマップを10回出入りしましょう。[注意]次のクエストでアルバイトが必要になるかもしれないので学力を保ちましょう。";
        strArrays7[2] = "[3．温まる気持ち]\n今日チヤのお店で新しいメニューが出た。行ってみよう。チヤの店で3000ゴールドまで買いましょう。";
        strArrays7[3] = "[4．姉宛ての手紙]\n昔このゲームを友達や姉さんと一緒に遊んだ事を覚えている…姉さん？シストを終らせましょう。*クエストの最中で学力が足りなくてもシストのアイコンに触れられます。";
        strArrays7[4] = "[エンディング．ヘブンガーデン]\nスキルのWakeUpを開放して、ヘブンガーデンで母と会いましょう。\n\n*このクエストで物語りを進めると服を2着入手するので、空きがあるか確認しましょう。服の最大所持数は13";
        // All fields are assigned together here, after every table is complete.
        exps = nums;
        jobSkillSolar = numArray;
        jobSkillLuna = single;
        jobSkillLunaHit = numArray1;
        jobSkillStar = numArray2;
        fortuneEffect = strArrays;
        SkillData = strArrays1;
        EnchantmentExplane = strArrays2;
        skillRequest10 = numArray3;
        skillRequest9 = numArray4;
        skillRequest5 = numArray5;
        skillRequestKizuna = numArray6;
        QuestLisa = strArrays3;
        QuestChiya = strArrays4;
        QuestSyaro = strArrays5;
        QuestChino = strArrays6;
        QuestWitch = strArrays7;
    }
}
