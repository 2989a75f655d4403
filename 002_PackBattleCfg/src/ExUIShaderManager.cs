/*
 * Lazily builds one shared ExUIShaderManager on the first read of instance and returns it
 * afterwards.
 */
using UnityEngine;

public  class ExUIShaderManager {
    protected static ExUIShaderManager mInstance = null;
    public static ExUIShaderManager instance {
        get {
            if (mInstance == null) {
                mInstance = new ExUIShaderManager();
            }
            return mInstance;
        }
    }
}
