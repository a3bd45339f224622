/*
 * Common fields for loaded data records: an id and flag bits from the data, plus state fields
 * changed at run time; Check tests flag bits.
 */
using bririlin;
using bririlin.unity;
using bririlin.unity.util;

namespace data{
    public class BaseData{
        //データ
        public int id_;				//固有ID:最上位が0
        public int flag_;			//特殊フラグ:bit

        //変更状態
        public int state_;		//状態:0は参照先ない状態
        public int stateCnt_;		//状態:0は参照先ない状態

        //変更状態
        public bool new_;		//↑とは違いStartNewGameタイミングで必要

        //コンストラクタ
        public BaseData(){
        }

        public bool Check(int bit) {
            return (flag_ & bit) != 0;
        }

    }
}
